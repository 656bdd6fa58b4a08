/*
 * Declares the integer codes used by the library's enumerations. Most of these enums use one bit
 * per member (1, 2, 4, ...), so several members can be OR-ed into a single int mask. A few enums
 * use plain consecutive numbers starting at zero instead. None of the enums carries the Flags
 * attribute, so a combined value prints as a number rather than as joined names. Each enum's
 * default value is 0, which names a member only in the zero-based enums.
 */
namespace TAPIEXLib
{
    /// <summary>
    /// __MIDL___MIDL_itf_TAPIEx_0000_0035
    /// </summary>
    public enum __MIDL___MIDL_itf_TAPIEx_0000_0035
    {
        /// <summary>
        /// Each feature is its own bit. A mask holding both MAKECALL and PICKUP is 2 | 4 = 6, and a
        /// single feature is tested with (mask &amp; 4) != 0.
        /// </summary>
        ADDRFEATURE_FORWARD = 1,
        ADDRFEATURE_MAKECALL = 2,
        ADDRFEATURE_PICKUP = 4,
        ADDRFEATURE_SETMEDIACONTROL = 8,
        ADDRFEATURE_SETTERMINAL = 16,
        ADDRFEATURE_SETUPCONF = 32,
        ADDRFEATURE_UNCOMPLETECALL = 64,
        ADDRFEATURE_UNPARK = 128,
        ADDRFEATURE_PICKUPHELD = 256,
        ADDRFEATURE_PICKUPGROUP = 512,
        ADDRFEATURE_PICKUPDIRECT = 1024,
        ADDRFEATURE_PICKUPWAITING = 2048,
        ADDRFEATURE_FORWARDFWD = 4096,
        ADDRFEATURE_FORWARDDND = 8192,
    }
    
    /// <summary>
    /// LINEDISCONNECTMODE
    /// </summary>
    public enum LINEDISCONNECTMODE
    {
        /// <summary>
        /// The twenty values double from 1 up to 524288, so every mode fits within the low twenty
        /// bits of an int.
        /// </summary>
        DISCONNECTMODE_NORMAL = 1,
        DISCONNECTMODE_UNKNOWN = 2,
        DISCONNECTMODE_REJECT = 4,
        DISCONNECTMODE_PICKUP = 8,
        DISCONNECTMODE_FORWARDED = 16,
        DISCONNECTMODE_BUSY = 32,
        DISCONNECTMODE_NOANSWER = 64,
        DISCONNECTMODE_BADADDRESS = 128,
        DISCONNECTMODE_UNREACHABLE = 256,
        DISCONNECTMODE_CONGESTION = 512,
        DISCONNECTMODE_INCOMPATIBLE = 1024,
        DISCONNECTMODE_UNAVAIL = 2048,
        DISCONNECTMODE_NODIALTONE = 4096,
        DISCONNECTMODE_NUMBERCHANGED = 8192,
        DISCONNECTMODE_OUTOFORDER = 16384,
        DISCONNECTMODE_TEMPFAILURE = 32768,
        DISCONNECTMODE_QOSUNAVAIL = 65536,
        DISCONNECTMODE_BLOCKED = 131072,
        DISCONNECTMODE_DONOTDISTURB = 262144,
        DISCONNECTMODE_CANCELLED = 524288,
    }
    
    /// <summary>
    /// LINEOFFERINGMODE
    /// </summary>
    public enum LINEOFFERINGMODE
    {
        /// <summary>
        /// Only two bits are defined here, so a received value with any other bit set matches no
        /// member.
        /// </summary>
        OFFERINGMODE_ACTIVE = 1,
        OFFERINGMODE_INACTIVE = 2,
    }
    
    /// <summary>
    /// LINEDIALTONEMODE
    /// </summary>
    public enum LINEDIALTONEMODE
    {
        DIALTONEMODE_NORMAL = 1,
        DIALTONEMODE_SPECIAL = 2,
        DIALTONEMODE_INTERNAL = 4,
        DIALTONEMODE_EXTERNAL = 8,
        DIALTONEMODE_UNKNOWN = 16,
        DIALTONEMODE_UNAVAIL = 32,
    }
    
    /// <summary>
    /// LINECONNECTEDMODE
    /// </summary>
    public enum LINECONNECTEDMODE
    {
        CONNECTEDMODE_ACTIVE = 1,
        CONNECTEDMODE_INACTIVE = 2,
        CONNECTEDMODE_ACTIVEHELD = 4,
        CONNECTEDMODE_INACTIVEHELD = 8,
        CONNECTEDMODE_CONFIRMED = 16,
    }
    
    /// <summary>
    /// LINEBUSYMODE
    /// </summary>
    public enum LINEBUSYMODE
    {
        BUSYMODE_STATION = 1,
        BUSYMODE_TRUNK = 2,
        BUSYMODE_UNKNOWN = 4,
        BUSYMODE_UNAVAIL = 8,
    }
    
    /// <summary>
    /// __MIDL___MIDL_itf_TAPIEx_0000_0041
    /// </summary>
    public enum __MIDL___MIDL_itf_TAPIEx_0000_0041
    {
        /// <summary>
        /// These bits run from 1 to 256. For example, a mask holding FORWARD and MAKECALL is 4 | 8
        /// = 12.
        /// </summary>
        LINE_FEATURE_DEVSPECIFIC = 1,
        LINE_FEATURE_DEVSPECIFICFEAT = 2,
        LINE_FEATURE_FORWARD = 4,
        LINE_FEATURE_MAKECALL = 8,
        LINE_FEATURE_SETMEDIACONTROL = 16,
        LINE_FEATURE_SETTERMINAL = 32,
        LINE_FEATURE_SETDEVSTATUS = 64,
        LINE_FEATURE_FORWARDFWD = 128,
        LINE_FEATURE_FORWARDDND = 256,
    }
    
    /// <summary>
    /// __MIDL___MIDL_itf_TAPIEx_0000_0042
    /// </summary>
    public enum __MIDL___MIDL_itf_TAPIEx_0000_0042
    {
        DIGITMODE_DTMF = 2,
        DIGITMODE_DTMFEND = 4,
        DIGITMODE_PULSE = 1,
        DIGITMODE_MF = 2,
    }
    
    /// <summary>
    /// __MIDL___MIDL_itf_TAPIEx_0000_0043
    /// </summary>
    public enum __MIDL___MIDL_itf_TAPIEx_0000_0043
    {
        /// <summary>
        /// Every call state has its own bit, from 1 to 32768. A state can be compared with ==
        /// against one state, or tested against a set of states with a mask such as CONNECTED |
        /// ONHOLD = 256 | 1024 = 1280.
        /// </summary>
        CALLSTATE_IDLE = 1,
        CALLSTATE_OFFERING = 2,
        CALLSTATE_ACCEPTED = 4,
        CALLSTATE_DIALTONE = 8,
        CALLSTATE_DIALING = 16,
        CALLSTATE_RINGBACK = 32,
        CALLSTATE_BUSY = 64,
        CALLSTATE_SPECIALINFO = 128,
        CALLSTATE_CONNECTED = 256,
        CALLSTATE_PROCEEDING = 512,
        CALLSTATE_ONHOLD = 1024,
        CALLSTATE_CONFERENCED = 2048,
        CALLSTATE_ONHOLDPENDCONF = 4096,
        CALLSTATE_ONHOLDPENDTRANSFER = 8192,
        CALLSTATE_DISCONNECTED = 16384,
        CALLSTATE_UNKNOWN = 32768,
    }
    
    /// <summary>
    /// __MIDL___MIDL_itf_TAPIEx_0000_0044
    /// </summary>
    public enum __MIDL___MIDL_itf_TAPIEx_0000_0044
    {
        /// <summary>
        /// No member uses the lowest bit, 1, so these values start at 2.
        /// </summary>
        TTM_RINGBACK = 2,
        TTM_BUSY = 4,
        TTM_BEEP = 8,
        TTM_BILLING = 16,
    }
    
    /// <summary>
    /// __MIDL___MIDL_itf_TAPIEx_0000_0045
    /// </summary>
    public enum __MIDL___MIDL_itf_TAPIEx_0000_0045
    {
        /// <summary>
        /// Because the numbering starts at zero, default of this type is MS_SAPI4.
        /// </summary>
        MS_SAPI4 = 0,
        MS_SAPI5 = 1,
    }
    
    /// <summary>
    /// __MIDL___MIDL_itf_TAPIEx_0000_0046
    /// </summary>
    public enum __MIDL___MIDL_itf_TAPIEx_0000_0046
    {
        /// <summary>
        /// Because the numbering starts at zero, default of this type is EVAL_ENT.
        /// </summary>
        EVAL_ENT = 0,
        EVAL_PRO = 1,
        EVAL_STD = 2,
        EVAL_LITE = 3,
    }
    
    /// <summary>
    /// __MIDL___MIDL_itf_TAPIEx_0000_0047
    /// </summary>
    public enum __MIDL___MIDL_itf_TAPIEx_0000_0047
    {
        /// <summary>
        /// These are consecutive codes from 0 to 5, not bits. OR-ing two of them can give another
        /// member's value, for example 1 | 2 = 3, which equals BR_74_20_Baud.
        /// </summary>
        BR_45_45_Baud = 0,
        BR_50_Baud = 1,
        BR_56_92_Baud = 2,
        BR_74_20_Baud = 3,
        BR_100_Baud = 4,
        BR_110_Baud = 5,
    }
    
    /// <summary>
    /// log_level_t
    /// </summary>
    public enum log_level_t
    {
        /// <summary>
        /// The numbers rise from TRACE at 0 to ERROR at 4, so a check such as level &gt;= LOG_WARN
        /// selects only WARN and ERROR.
        /// </summary>
        LOG_TRACE = 0,
        LOG_DEBUG = 1,
        LOG_INFO = 2,
        LOG_WARN = 3,
        LOG_ERROR = 4,
    }
}
