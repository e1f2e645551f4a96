using Xunit;

// The engine stand-in's frame loop and scene are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class AssetsXmlTests
    {
        [Fact]
        public void ParsesVersionListAndAnswersVersions()
        {
            var xml = new AssetsXml();
            Assert.True(xml.Parse("1#2#lua&0&3&100#ui&1&5&200#"));
            Assert.Equal(1, xml.Major);
            Assert.Equal(2, xml.Minor);
            Assert.Equal(3, xml.GetVesion("lua"));
            Assert.Equal(5, xml.GetVesion("ui"));
            Assert.Equal(0, xml.GetVesion("missing"));
            Assert.Equal("5/ui", xml.GetData("ui").ResUrl);
            Assert.False(new AssetsXml().Parse("1"));
        }
    }
}
