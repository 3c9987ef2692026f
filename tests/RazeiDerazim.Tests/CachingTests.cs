using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using RazeiDerazim.Caching;
using Xunit;

namespace RazeiDerazim.Tests
{
    public class CachingTests
    {
        [Fact]
        public void ASecondLoadOfTheSameFileComesFromTheCache()
        {
            string lFilename = Path.GetTempFileName();
            using (FileStream lStream = new FileStream(lFilename, FileMode.Create))
                new BinaryFormatter().Serialize(lStream, new List<int> { 1, 2, 3 });

            CCachedResources lCache = new CCachedResources();
            object lFirst = lCache.LoadFile(lFilename);
            File.Delete(lFilename);
            object lSecond = lCache.LoadFile(lFilename);

            Assert.Equal(new List<int> { 1, 2, 3 }, (List<int>)lFirst);
            Assert.Same(lFirst, lSecond);
        }
    }
}
