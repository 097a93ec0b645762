/*
 * Checks how SocketEventData reads a parsed JSON message. The e key gives ActionField, the typed
 * getters return the stored values, and a missing key or a null key gives zero, false or null.
 * Setting Data to null afterwards keeps the last action, while the getters fall back to their
 * defaults.
 */
using Server;
using SimpleJson;
using Xunit;

namespace Client.Tests
{
    public class SocketEventDataTests
    {
        [Fact]
        public void ReadsParsedMessageAndDefaultsForMissingKeys()
        {
            JSONNode message = JSON.Parse("[{\"e\":\"usr.sid\",\"sid\":\"abc\",\"n\":5,\"f\":1.5,\"b\":true,\"a\":[1,2]}]");
            SocketEventData data = new SocketEventData();

            // Messages arrive as a JSON array, so the event object is taken as the first element.
            data.Data = message[0];

            Assert.Equal("usr.sid", data.ActionField);
            Assert.Equal("abc", data.GetString("sid"));
            Assert.Equal(5, data.GetInt("n"));
            Assert.Equal(1.5f, data.GetFloat("f"));
            Assert.True(data.GetBool("b"));
            Assert.Equal(2, data.GetArray("a").Count);
            Assert.Equal(0, data.GetInt("missing"));
            Assert.False(data.GetBool("missing"));
            Assert.Equal(0f, data.GetFloat("missing"));
            Assert.Null(data.GetString("missing"));
            Assert.Null(data.GetArray("missing"));
            Assert.Null(data.GetString(null));
        }

        [Fact]
        public void NullDataKeepsActionAndGivesDefaults()
        {
            SocketEventData data = new SocketEventData();
            data.Data = JSON.Parse("{\"e\":\"gam.stt\",\"n\":1}");

            data.Data = null;

            Assert.Equal("gam.stt", data.ActionField);
            Assert.Equal(0, data.GetInt("n"));
        }
    }
}
