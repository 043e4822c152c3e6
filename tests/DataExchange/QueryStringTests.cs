/*
 * Checks that QueryString joins base and path with a single slash, percent-escapes each value, and
 * merges a repeated key into one comma-separated value; an empty instance prints nothing.
 */
using GARTEBEX.DataExchange.WebClient;
using Xunit;

namespace ObveDex.Tests.DataExchange
{
    public class QueryStringTests
    {
        [Fact]
        public void JoinsTheUriAndEscapesTheValues()
        {
            var q = new QueryString("http://localhost/api/", "/jobs");
            q.AddValue("name", "a b&c");
            q.AddValue("id", "1");
            q.AddValue("id", "2");

            Assert.Equal("http://localhost/api/jobs?name=a%20b%26c&id=1%2C2", q.ToString());
            Assert.Equal(string.Empty, new QueryString().ToString());
        }
    }
}
