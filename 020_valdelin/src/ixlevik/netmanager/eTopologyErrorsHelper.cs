/*
 * Carries the eTopologyErrors enum over CORBA as a 32-bit integer equal to its numeric value, so
 * each error travels as a small number. create_type lists the 22 member names in value order to
 * form an enum type code, and type() builds that code once and caches it for insert. read casts
 * the received number straight back to the enum. The names in the type code, the C# enum values
 * and the peer's definition must keep the same order, since only the position links a name to its
 * number.
 */
namespace ixlevik.netmanager {

    /// <summary>
    /// This class provides the helper functions required to work with an
    /// ixlevik::netmanager::eTopologyErrors instance.
    /// </summary>

    /// <code>
    /// enum eTopologyErrors {
    ///    eChassisAddFailed, // = 0
    ///    eChassisExistsInChain, // = 1
    ///    eCardDoesNotExist, // = 2
    ///    ePortDoesNotExist, // = 3
    ///    eChassisGetFailed, // = 4
    ///    eCardGetFailed, // = 5
    ///    ePortGetFailed, // = 6
    ///    eSetBaseAddressFailed, // = 7
    ///    eClearTimeStampFailed, // = 8
    ///    eResetPortCpuFailed, // = 9
    ///    eSetPortChangeFailed, // = 10
    ///    eWritePortChangeFailed, // = 11
    ///    eUserLoginFailed, // = 12
    ///    ePortGroupCmdFailed, // = 13
    ///    ePortGroupAddFailed, // = 14
    ///    eTakeOwnershipFailed, // = 15
    ///    eClearOwnershipFailed, // = 16
    ///    eInvalidXMLFormat, // = 17
    ///    ePortSetForLayer1Failed, // = 18
    ///    ePortGroupWriteFailed, // = 19
    ///    eDownLoadPackages, // = 20
    ///    eDeletePackages // = 21
    /// };
    /// </code>
    public class eTopologyErrorsHelper {
        public static string id() {
            return _id;
        }

        public static Middsol.CORBA.TypeCode type() {
            // The 22-entry type code is assembled only on the first call; later calls reuse it.
            if (eTopologyErrorsHelper._typeCode == null)
                eTopologyErrorsHelper._typeCode = eTopologyErrorsHelper.create_type();
            return eTopologyErrorsHelper._typeCode;
        }

        public static Middsol.CORBA.TypeCode create_type() {
            Middsol.CORBA.TypeCode _tc;

            // The array holds exactly 22 names, one per value from 0 to 21. A new member needs a
            // larger size here and its name at the next index.
            string[] _members1 = new string[22];
            _members1[0] = "eChassisAddFailed";
            _members1[1] = "eChassisExistsInChain";
            _members1[2] = "eCardDoesNotExist";
            _members1[3] = "ePortDoesNotExist";
            _members1[4] = "eChassisGetFailed";
            _members1[5] = "eCardGetFailed";
            _members1[6] = "ePortGetFailed";
            _members1[7] = "eSetBaseAddressFailed";
            _members1[8] = "eClearTimeStampFailed";
            _members1[9] = "eResetPortCpuFailed";
            _members1[10] = "eSetPortChangeFailed";
            _members1[11] = "eWritePortChangeFailed";
            _members1[12] = "eUserLoginFailed";
            _members1[13] = "ePortGroupCmdFailed";
            _members1[14] = "ePortGroupAddFailed";
            _members1[15] = "eTakeOwnershipFailed";
            _members1[16] = "eClearOwnershipFailed";
            _members1[17] = "eInvalidXMLFormat";
            _members1[18] = "ePortSetForLayer1Failed";
            _members1[19] = "ePortGroupWriteFailed";
            _members1[20] = "eDownLoadPackages";
            _members1[21] = "eDeletePackages";
            // The enum type code takes the member list in order, so an entry's position in
            // _members1 is the number sent on the wire for it.
            _tc = Middsol.CORBA._ORB.ORB().create_enum_tc(eTopologyErrorsHelper.id(), "eTopologyErrors", _members1);

            return _tc;
        }

        public static void insert(Middsol.CORBA.Any a, eTopologyErrors s) {
            a.type(type());
            eTopologyErrorsHelper.write(a.create_output_stream(), s);
        }

        public static eTopologyErrors extract(Middsol.CORBA.Any a) {
            return eTopologyErrorsHelper.read(a.create_input_stream());
        }

        public static void write(Middsol.CORBA.portable.OutputStream outpStream, eTopologyErrors s) {
            // Sends the numeric value; eInvalidXMLFormat, for example, is written as 17.
            outpStream.write_long((int)s);
        }

        public static eTopologyErrors read(Middsol.CORBA.portable.InputStream inpStream) {
            // Values 0 to 21 map to named members. Any other number is cast without a check and
            // yields an eTopologyErrors value with no name.
            return (eTopologyErrors)inpStream.read_long();
        }
        /// <summary>
        /// Repository id for this enum; peers match the type code by this string.
        /// </summary>
        private static string _id = "IDL:ixlevik/netmanager/eTopologyErrors:1.0";
        private static Middsol.CORBA.TypeCode _typeCode = null;
    }
}
