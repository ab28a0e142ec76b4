/*
 * Checks an identity number: it trims the input, upper-cases it and sends it by length. Eighteen
 * characters go to the weighted check code. Fifteen must be all digits with a six-digit date read
 * as 19YYMMDD. Any other length, empty or null input gives false.
 */
using System;
using System.Globalization;

/// <summary>
/// 身份证号校验：18位（17位数字加校验码，GB 11643 / ISO 7064 MOD 11-2）或旧的15位，出生日期要真实。
/// </summary>
public static class IdentityCardValidation
{
    static readonly int[] weights = { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };
    const string checkCodes = "10X98765432";

    public static bool CheckIdCard(string id)
    {
        if (string.IsNullOrEmpty(id))
            return false;
        // Upper-casing lets a lower-case x pass as the X check code.
        id = id.Trim().ToUpperInvariant();
        if (id.Length == 18)
            return CheckIdCard18(id);
        if (id.Length == 15)
            return IsDigits(id, 15) && IsDate("19" + id.Substring(6, 6));
        return false;
    }

    static bool CheckIdCard18(string id)
    {
        if (!IsDigits(id, 17) || !IsDate(id.Substring(6, 8)))
            return false;
        int sum = 0;
        for (int i = 0; i < 17; i++)
            sum += (id[i] - '0') * weights[i];
        // The remainder indexes checkCodes. A remainder of 0 needs '1', and a remainder of 2 needs
        // 'X'.
        return id[17] == checkCodes[sum % 11];
    }

    static bool IsDigits(string s, int count)
    {
        for (int i = 0; i < count; i++)
            if (s[i] < '0' || s[i] > '9')
                return false;
        return true;
    }

    static bool IsDate(string yyyymmdd)
    {
        DateTime date;
        // The date must parse exactly, fall in 1900 or later, and not be in the future.
        return DateTime.TryParseExact(yyyymmdd, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
            && date.Year >= 1900 && date <= DateTime.Today;
    }
}
