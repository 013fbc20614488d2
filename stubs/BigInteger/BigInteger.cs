// Stand-in for the outside "BigInteger" class (global namespace) that the address and range code
// of the test server was written against; no package serves it. It is a reference type, so a
// variable can hold null, and every operation hands on to System.Numerics.BigInteger.
using System;
using System.Globalization;

public class BigInteger
{
    private readonly System.Numerics.BigInteger m_value;

    public BigInteger(long i_value)
    {
        m_value = i_value;
    }

    /// <summary>
    /// Reads i_digits as an unsigned number in base i_radix (2 to 36), e.g. ("dead", 16) gives
    /// 57005; a character that is no digit of the base throws FormatException.
    /// </summary>
    public BigInteger(string i_digits, int i_radix)
    {
        System.Numerics.BigInteger value = System.Numerics.BigInteger.Zero;
        foreach (char c in i_digits)
        {
            int digit;
            if (c >= '0' && c <= '9') digit = c - '0';
            else if (c >= 'a' && c <= 'z') digit = c - 'a' + 10;
            else if (c >= 'A' && c <= 'Z') digit = c - 'A' + 10;
            else digit = i_radix;
            if (digit >= i_radix)
                throw new FormatException("'" + i_digits + "' is not a number in base " + i_radix);
            value = value * i_radix + digit;
        }
        m_value = value;
    }

    private BigInteger(System.Numerics.BigInteger i_value)
    {
        m_value = i_value;
    }

    public static implicit operator BigInteger(long i_value) { return new BigInteger(i_value); }

    public static BigInteger operator +(BigInteger a, BigInteger b) { return new BigInteger(a.m_value + b.m_value); }
    public static BigInteger operator -(BigInteger a, BigInteger b) { return new BigInteger(a.m_value - b.m_value); }
    public static BigInteger operator *(BigInteger a, BigInteger b) { return new BigInteger(a.m_value * b.m_value); }
    public static BigInteger operator /(BigInteger a, BigInteger b) { return new BigInteger(a.m_value / b.m_value); }
    public static BigInteger operator &(BigInteger a, BigInteger b) { return new BigInteger(a.m_value & b.m_value); }
    public static BigInteger operator |(BigInteger a, BigInteger b) { return new BigInteger(a.m_value | b.m_value); }
    public static BigInteger operator ~(BigInteger a) { return new BigInteger(~a.m_value); }
    public static BigInteger operator <<(BigInteger a, int i_shift) { return new BigInteger(a.m_value << i_shift); }

    public static bool operator ==(BigInteger a, BigInteger b)
    {
        if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            return ReferenceEquals(a, b);
        return a.m_value == b.m_value;
    }
    public static bool operator !=(BigInteger a, BigInteger b) { return !(a == b); }
    public static bool operator <(BigInteger a, BigInteger b) { return a.m_value < b.m_value; }
    public static bool operator >(BigInteger a, BigInteger b) { return a.m_value > b.m_value; }
    public static bool operator <=(BigInteger a, BigInteger b) { return a.m_value <= b.m_value; }
    public static bool operator >=(BigInteger a, BigInteger b) { return a.m_value >= b.m_value; }

    /// <summary>The low 32 bits, as two's complement.</summary>
    public int IntValue()
    {
        return unchecked((int)(uint)(m_value & uint.MaxValue));
    }

    /// <summary>The low 64 bits, as two's complement.</summary>
    public long LongValue()
    {
        return unchecked((long)(ulong)(m_value & ulong.MaxValue));
    }

    /// <summary>Upper-case hex digits without leading zeros, e.g. 57005 gives "DEAD".</summary>
    public string ToHexString()
    {
        string s = m_value.ToString("X");
        // Numerics writes a leading 0 where the top digit would read as a sign.
        if (s.Length > 1 && s[0] == '0' && m_value.Sign >= 0)
            s = s.TrimStart('0');
        return (s.Length == 0) ? "0" : s;
    }

    public override string ToString()
    {
        return m_value.ToString(CultureInfo.InvariantCulture);
    }

    public override bool Equals(object i_other)
    {
        BigInteger other = i_other as BigInteger;
        return !ReferenceEquals(other, null) && m_value == other.m_value;
    }

    public override int GetHashCode()
    {
        return m_value.GetHashCode();
    }
}
