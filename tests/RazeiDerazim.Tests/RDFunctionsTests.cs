using RazeiDerazim.RDGlobals;
using Xunit;

// The searches share one cache of the data files, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RazeiDerazim.Tests
{
    public class RDFunctionsTests
    {
        [Fact]
        public void LetterValuesFollowTheStandardSmallAndSpecialFinalRules()
        {
            Assert.Equal(2701, RDFunctions.GetGim("בראשית ברא אלהים את השמים ואת הארץ"));
            Assert.Equal(1118, RDFunctions.GetGim("שמע ישראל יהוה אלהינו יהוה אחד"));

            Assert.Equal(86, RDFunctions.GetGim("אלהים"));
            Assert.Equal(14, RDFunctions.GetGimSmall("אלהים"));
            Assert.Equal(646, RDFunctions.GetGimWithSpecialValueInSuffix("אלהים"));

            Assert.Equal(56, RDFunctions.GetGim("יום"));
            Assert.Equal(11, RDFunctions.GetGimSmall("יום"));
            Assert.Equal(616, RDFunctions.GetGimWithSpecialValueInSuffix("יום"));

            // Every letter once, plain forms then the finals ך ם ן ף ץ.
            Assert.Equal(1495 + 280, RDFunctions.GetGim("אבגדהוזחטיכלמנסעפצקרשתךםןףץ"));
            Assert.Equal(100 + 28, RDFunctions.GetGimSmall("אבגדהוזחטיכלמנסעפצקרשתךםןףץ"));
            Assert.Equal(1495 + 3500, RDFunctions.GetGimWithSpecialValueInSuffix("אבגדהוזחטיכלמנסעפצקרשתךםןףץ"));

            // Spaces, maqaf, punctuation, digits and Latin letters count nothing.
            Assert.Equal(0, RDFunctions.GetGim(" ־,.:;\"'-7abcXYZ"));
            Assert.Equal(0, RDFunctions.GetGimSmall(" ־,.:;\"'-7abcXYZ"));
            Assert.Equal(0, RDFunctions.GetGimWithSpecialValueInSuffix(" ־,.:;\"'-7abcXYZ"));
        }
    }
}
