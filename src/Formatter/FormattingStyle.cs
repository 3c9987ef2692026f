/*
 * Holds a fixed bundle of color, font, text, alignment and indentation, set once through the
 * constructor and exposed only through read-only properties.
 */
using System.Windows.Forms;
using System.Drawing;

namespace RazeiDerazim.Formatter
{
	internal sealed class FormattingStyle
	{
		private Color FColor;
		private Font FFont;
		private string FText;
		private byte FIndentation;
		private HorizontalAlignment FAlignment;

		public Color TextColor
		{
			get { return this.FColor; }
		}
		public Font TextFont
		{
			get { return this.FFont; }
		}
		public string Text
		{
			get { return this.FText; }
		}
		/// <summary>
		/// Indentation is stored as a byte, so it stays within 0 to 255 and is widened to int when
		/// read.
		/// </summary>
		public int Indentation
		{
			get { return this.FIndentation; }
		}
		public HorizontalAlignment Alignment
		{
			get { return this.FAlignment; }
		}

		public FormattingStyle(Color aColor, Font aFont, string aText, HorizontalAlignment aAlignment, byte aIndentation)
		{
			this.FColor = aColor;
			this.FFont = aFont;
			this.FText = aText;
			this.FIndentation = aIndentation;
			this.FAlignment = aAlignment;
		}
	}
}
