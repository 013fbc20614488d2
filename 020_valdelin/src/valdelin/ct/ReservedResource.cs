namespace valdelin
{
namespace ct
{
   /// <summary>
   /// One reserved interface as expanded from a reserved range: its id and, for ranges that carry
   /// MAC addresses, its MAC.
   /// </summary>
   public class ReservedResource
   {
      public int interfaceId = 0;
      public string mac = null;
   }
}}
