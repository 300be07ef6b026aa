using System.Text;

public static class StringConvert
{
    /// <summary>
    /// Number of bytes in the UTF-8 encoding of the text: 1 for ASCII, 3 for most CJK characters,
    /// 4 for characters outside the BMP such as emoji. Null counts as 0.
    /// </summary>
    public static int GetUTF8Length(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return 0;
        }
        return Encoding.UTF8.GetByteCount(text);
    }

    /// <summary>
    /// A count as the game shows it: below 1000 in full, else shortened to thousands (K),
    /// millions (M) or billions (B) with at most one decimal, cut not rounded: 1500 gives "1.5K",
    /// 2000000 gives "2M".
    /// </summary>
    public static string toMPString(this long value)
    {
        string[] units = { "", "K", "M", "B" };
        int unit = 0;
        long scale = 1;
        while (unit < units.Length - 1 && System.Math.Abs(value) / scale >= 1000)
        {
            scale *= 1000;
            unit++;
        }
        if (unit == 0)
        {
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        long tenths = value / (scale / 10);
        return (tenths / 10.0).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + units[unit];
    }
}
