/*
 * Checks CCachedResources through real temporary files written with BinaryFormatter. The first
 * test deletes the file between two loads, so the second load cannot come from disk. The second
 * test starts eight loads at once and requires that all of them return the same object.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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
            // Once the file is gone, Assert.Same can pass only if LoadFile handed back the object
            // it kept from the first read.
            File.Delete(lFilename);
            object lSecond = lCache.LoadFile(lFilename);

            Assert.Equal(new List<int> { 1, 2, 3 }, (List<int>)lFirst);
            Assert.Same(lFirst, lSecond);
        }

        [Fact]
        public void LoadsOfTheSameFileFromSeveralThreadsShareOneItem()
        {
            string lFilename = Path.GetTempFileName();
            using (FileStream lStream = new FileStream(lFilename, FileMode.Create))
                new BinaryFormatter().Serialize(lStream, Enumerable.Range(0, 20000).Select(i => i.ToString()).ToList());

            CCachedResources lCache = new CCachedResources();
            Task<object>[] lLoads = Enumerable.Range(0, 8)
                .Select(i => Task.Run(() => lCache.LoadFile(lFilename))).ToArray();
            Task.WaitAll(lLoads);
            // The file is deleted only after every task has finished, so none of the loads finds
            // it missing.
            File.Delete(lFilename);

            Assert.All(lLoads, aLoad => Assert.Same(lLoads[0].Result, aLoad.Result));
        }
    }
}
