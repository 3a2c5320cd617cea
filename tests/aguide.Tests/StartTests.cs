using Xunit;
using static aguide.Tests.App;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace aguide.Tests
{
    public class StartTests
    {
        // J01: the start fills the creature picker from the bundled data and says the cache is used.
        [Fact]
        public void J01_StartFillsPickerFromBundledData()
        {
            Start();
            Assert.Equal("Achatina", Text(Resource.Id.searchableSpinner));
            Assert.StartsWith("Status: Cache", Text(Resource.Id.text1_2));
        }
    }
}
