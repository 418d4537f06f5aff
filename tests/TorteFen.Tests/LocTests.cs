using TorteFen.Helpers;
using Xunit;

namespace TorteFen.Tests;

public class LocTests
{
    private sealed class FakeLocalizer : ILocalizer
    {
        // Like the resource loader: empty text for a key it does not know.
        public string GetString(string key) => key == "Greet" ? "Hello {0}" : string.Empty;
    }

    [Fact]
    public void A_missing_key_gives_the_key_and_a_known_one_is_formatted()
    {
        Assert.Equal("Never_Defined", Loc.Get("Never_Defined"));

        Loc.Initialize(new FakeLocalizer());

        Assert.Equal("Never_Defined", Loc.Get("Never_Defined"));
        Assert.Equal("Hello you", Loc.Get("Greet", "you"));
    }
}
