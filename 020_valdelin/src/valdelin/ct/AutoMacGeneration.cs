using System;

//==============================================================================
// Pad segments of IPv6
// Convert single hexadecimal value into decimal
// Perform string conversions
//==============================================================================

//------------------------------------------------------------------------------
namespace valdelin.ct
{
  using  A = valdelin.ct.AutoMacGeneration;

  //----------------------------------------------------------------------------
  // generation of Mac Addr for IPv4, IPv6 network
  //----------------------------------------------------------------------------
  public class AutoMacGeneration
  {

    //------------------------------------------------------------------------------
    // Pads a segment on the left with 0's to four characters
    public string padd_segment_ip_v6 (string segment)
    {
      string res = segment;
      if (segment.Length < 4)
      {
        res = segment.PadLeft(4, '0');
      }
      return res;
    }

    //------------------------------------------------------------------------------
    // Convert a single hexidemical character to a decimal value
    public int toNum (char hex)
    {
      switch (hex)
      {
        case '0':
          return 0;
        case '1':
          return 1;
        case '2':
          return 2;
        case '3':
          return 3;
        case '4':
          return 4;
        case '5':
          return 5;
        case '6':
          return 6;
        case '7':
          return 7;
        case '8':
          return 8;
        case '9':
          return 9;
        case 'A':
        case 'a':
          return 10;
        case 'B':
        case 'b':
          return 11;
        case 'C':
        case 'c':
          return 12;
        case 'D':
        case 'd':
          return 13;
        case 'E':
        case 'e':
          return 14;
        case 'F':
        case 'f':
          return 15;
      }
      // A character that is not a hex digit counts as 0, without an error.
      return 0;
    }


    //------------------------------------------------------------------------------
    // Convert four hexidemical characters to a string of two decimal values
    public string half_decimal_ip (string segment)
    {
      char first = segment[0];
      char sec = segment[1];
      char third = segment[2];
      char fourth = segment[3];
      // Each pair of hex digits becomes one decimal octet, e.g. "c0a8" gives "192.168".
      int num1 = toNum(sec) + 16 * toNum(first);
      int num2 = toNum(fourth) + 16 * toNum(third);
      string st1a = num1.ToString();
      string st1b = num2.ToString();
      return st1a + "." + st1b;
    }

    //------------------------------------------------------------------------------
    // Transform an IP address on the ffff::ipv4 form to a decimal ipv4 address
    public string transform_from_ipv4_to_ipv6 (string ip_v6, int pos)
    {
      // pos counts groups from 0; it reads group pos and the one after it, so 6 is the last start
      // that leaves a following group.
      if ((pos < 0) || (pos > 6))
      {
        Console.WriteLine("pos not between 0 and 6! Error!\n");
        return "";
      }
      string t1;
      string t2;
      int div = 0;
      t1 = ip_v6;
      int start;
      int end;
      int next;
      int start2 = 0;

      // Walks forward until pos colons have been passed, so start lands on the first character of
      // group pos.
      for (start2 = 0; start2 < ip_v6.Length; start2++)
      {
        if (div == pos)
        {
          break;
        }
        if (ip_v6[start2] == ':')
        {
          div++;
        }
      }
      start = start2;
      for (start2 = start; start2 < ip_v6.Length; start2++)
      {
        if (ip_v6[start2] == ':')
        {
          break;
        }
      }

      end = start2;
      // The second group ends at the next ':' or at the end of the string.
      for (start2 = end + 1; start2 < ip_v6.Length; start2++)
      {
        if (ip_v6[start2] == ':')
        {
          break;
        }
      }

      next = start2;
      t1 = ip_v6.Substring(start, end - start);

      t2 = ip_v6.Substring(end + 1, next - end - 1);
      // Short groups are padded to four digits first so that half_decimal_ip can always read four
      // characters.
      string c1 = padd_segment_ip_v6(t1);
      string c2 = padd_segment_ip_v6(t2);
      string s1 = half_decimal_ip(c1);
      string s2 = half_decimal_ip(c2);
      return s1 + "." + s2;

    } // transform_from_ipv4_to_ipv6


    //------------------------------------------------------------------------------
    // Find the field of an ipv6 address to increment
    public int find_increment (string ipIncrement)
    {
      int length = ipIncrement.Length;
      int found7 = 0;
      int lasti = 0;
      // Scans from the right over trailing '0' and ':' characters and counts the colons passed,
      // stopping at the first nonzero digit.
      for (lasti = length - 1; lasti >= 0; lasti--)
      {
        if (ipIncrement[lasti] == ':')
        {
          found7++;
        }
        else if (ipIncrement[lasti] != '0')
          break;
      }

      // With seven colons passed the whole address is zeros, so field 0 is chosen.
      if (found7 == 7)
        return 0;
      else
        return 7 - found7 - 1;
    } // find_increment


    //------------------------------------------------------------------------------
    // Move the first octet of a MAC address to its end
    public string firstOctetToEnd(string i_mac)
    {
      string t = i_mac;
      // Expects "xx:" at the start, e.g. "aa:bb:cc:dd:ee:ff" becomes "bb:cc:dd:ee:ff:aa".
      t = t.Substring(3, i_mac.Length - 3) + ":" + t.Substring(0, 2);
      return t;
    }
  } // class
} // namespace valdelin.ct
