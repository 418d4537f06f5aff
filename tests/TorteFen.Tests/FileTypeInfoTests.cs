/*
 * Checks that FileTypeInfo picks its category from the file extension, and that the glyph matches
 * that category's glyph.
 */
using TorteFen.Helpers;
using Xunit;

namespace TorteFen.Tests;

public class FileTypeInfoTests
{
    [Theory]
    [InlineData("holiday.JPG", FileCategory.Image)]
    [InlineData("setup.exe", FileCategory.Other)]
    [InlineData("README", FileCategory.Other)]
    public void The_extension_decides_the_category(string name, FileCategory expected)
    {
        // The "JPG" extension in capitals still gives Image, and a name with no extension gives
        // Other.
        var info = FileTypeInfo.ForFileName(name);

        Assert.Equal(expected, info.Category);
        Assert.Equal(FileTypeInfo.CategoryGlyph(expected), info.Glyph);
    }
}
