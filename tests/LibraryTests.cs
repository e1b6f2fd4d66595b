/*
 * Calls the static Ferr_Color and Ferr_JSON helpers directly, with no scene. Because there is no
 * Play base class, nothing is reset between tests, and Ferr_JSON.failed is shared static state.
 */
using UnityEngine;
using Xunit;

public class LibraryTests
{
    [Fact]
    public void ColorGoesToHexAndBack()
    {
        // The last hex pair is alpha: 0x80 = 128, giving 128/255.
        var color = Ferr_Color.FromHex("FF000080");
        Assert.Equal(new Color(1, 0, 0, 128 / 255f), color);
        Assert.Equal("FF000080", Ferr_Color.ToHex(color));
        Assert.Equal(Color.red, Ferr_Color.FromHex("00FF00"));
    }

    [Fact]
    public void JsonIsParsedAndWrittenBack()
    {
        var text = "{\"name\":\"red, fast\",\"speed\":12.5,\"wheels\":[1,2,{\"front\":true}],\"sold\":false}";
        // Whitespace around tokens is dropped on output. A comma inside a string value does not
        // split the value.
        var data = Ferr_JSON.Parse(" { \"name\" : \"red, fast\", \"speed\":12.5, \"wheels\":[1, 2, {\"front\":true}], \"sold\":false } ");
        Assert.False(Ferr_JSON.failed);
        Assert.Equal(text, data.ToString());
        Assert.Equal("[1,2,{\"front\":true}]", data["wheels"].ToString());
        Assert.Equal(text, Ferr_JSON.Parse(text).ToString());
    }

    [Fact]
    public void BadJsonSetsFailed()
    {
        // Bad input is reported through the static failed flag and error text, not through an
        // exception.
        Ferr_JSON.Parse("{\"speed\":fast}");
        Assert.True(Ferr_JSON.failed);
        Assert.NotNull(Ferr_JSON.error);
    }

    class Car
    {
        public int doors = 4;
        public string name = "red";
        public string owner;
        public bool fast = true;
        public KeyCode key = KeyCode.Space;
        public int wheels { get; set; } = 4;
    }

    [Fact]
    public void MakeShallowKeepsPublicFields()
    {
        // The null owner and the wheels property are left out. The enum value is written as its
        // name.
        Assert.Equal("{\"doors\":4,\"name\":\"red\",\"fast\":true,\"key\":\"Space\"}", Ferr_JSON.MakeShallow(new Car()).ToString());
    }

    [Fact]
    public void SplitKeepsStringsAndNestingWhole()
    {
        // The trailing separator yields no empty entry. Quoted strings and nested brackets stay as
        // single pieces.
        Assert.Equal(new[] { "a", "\"b,c\"", "[1,[2,3]]" }, Ferr_JSON._Split("a,\"b,c\",[1,[2,3]],", ',', true));
    }
}
