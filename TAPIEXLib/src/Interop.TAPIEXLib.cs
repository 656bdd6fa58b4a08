/*
 * Declares managed wrappers and enumerations that let .NET code drive a COM telephony and speech
 * type library. Each wrapper class is a ComImport coclass whose members are extern and carry no
 * managed body, so the runtime forwards every call to the underlying COM object, and all state
 * lives there. Strings cross as BSTR and object parameters as VARIANT. A failing HRESULT surfaces
 * as an exception, while a bool or int result is the method's own return value. The two collection
 * classes expose Item as the default member and a DispId -4 enumerator, and
 * MemoryBuffersClass.Item returns the MemoryBuffer type that TAPICallClass.PlayMemoryBuffer takes.
 */
namespace TAPIEXLib {
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    /// <summary>
    /// With ComImport and a Guid, `new MemoryBuffersClass()` creates the COM object registered
    /// under that CLSID, so construction fails with a COMException when the server is not
    /// registered. ClassInterfaceType.None means no class interface is generated, so the members
    /// are reached through the implemented interfaces.
    /// </summary>
    [ComImport()]
    [Guid("5AB9B929-D24B-41DE-A54B-D0FF3B2369C3")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [DefaultMember("Item")]
    public class MemoryBuffersClass : IMemoryBuffers, MemoryBuffers, IEnumerable {
        
        /// <summary>
        /// DispId 0 is the dispatch default value, which matches DefaultMember("Item"). C# cannot
        /// index the object directly and must call Item(...). Index travels as a VARIANT, so a
        /// number or a string can be passed, and the COM object decides which forms it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern MemoryBuffer Item([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// DispId -4 is the standard enumerator slot, and the member is marked
        /// restricted. The custom marshaler turns the returned COM enumerator into an IEnumerator,
        /// which is what lets foreach work on this class. The assembly name in MarshalType must
        /// resolve at run time, or the call fails when the marshaler is loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, C" +
            "ustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Both arguments are copied into BSTRs for the call. The entry is named by ID and sourced
        /// from FileName, and how the object handles an existing ID is decided on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        public virtual extern void AddNew([MarshalAs(UnmanagedType.BStr)] string ID, [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Removes the entry keyed by the same ID string that AddNew, AddNewEx and AddNewEx2 take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        public virtual extern void DeleteItem([MarshalAs(UnmanagedType.BStr)] string ID);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so a failure can only appear as an exception
        /// from the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        public virtual extern void ClearAll();
        
        /// <summary>
        /// The whole list crosses as one BSTR, and the object itself parses it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        public virtual extern void LoadFromList([MarshalAs(UnmanagedType.BStr)] string TextList);
        
        /// <summary>
        /// BitStream is a VARIANT, so a managed byte[] passed here reaches the COM object as a
        /// SAFEARRAY of bytes inside that VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        public virtual extern void AddNewEx([MarshalAs(UnmanagedType.BStr)] string ID, [MarshalAs(UnmanagedType.Struct)] object BitStream);
        
        /// <summary>
        /// Only the two 32-bit numbers cross the boundary. No managed memory is pinned or copied by
        /// this declaration, so whatever MemAddress refers to is the caller's to keep valid for as
        /// long as the COM object needs it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        public virtual extern void AddNewEx2([MarshalAs(UnmanagedType.BStr)] string ID, int MemAddress, int Size);
    }
    
    /// <summary>
    /// Values run without gaps from 0 to 46. PB_FUNCTION_UNKNOWN is 0, so an uninitialised field of
    /// this type reads as UNKNOWN, while PB_FUNCTION_NONE is the separate last value, 46.
    /// </summary>
    public enum PHONEBUTTONFUNCTION {
        
        PB_FUNCTION_UNKNOWN = 0,
        
        PB_FUNCTION_CONFERENCE = 1,
        
        PB_FUNCTION_TRANSFER = 2,
        
        PB_FUNCTION_DROP = 3,
        
        PB_FUNCTION_HOLD = 4,
        
        PB_FUNCTION_RECALL = 5,
        
        PB_FUNCTION_DISCONNECT = 6,
        
        PB_FUNCTION_CONNECT = 7,
        
        PB_FUNCTION_MSGWAITON = 8,
        
        PB_FUNCTION_MSGWAITOFF = 9,
        
        PB_FUNCTION_SELECTRING = 10,
        
        PB_FUNCTION_ABBREVDIAL = 11,
        
        PB_FUNCTION_FORWARD = 12,
        
        PB_FUNCTION_PICKUP = 13,
        
        PB_FUNCTION_RINGAGAIN = 14,
        
        PB_FUNCTION_PARK = 15,
        
        PB_FUNCTION_REJECT = 16,
        
        PB_FUNCTION_REDIRECT = 17,
        
        PB_FUNCTION_MUTE = 18,
        
        PB_FUNCTION_VOLUMEUP = 19,
        
        PB_FUNCTION_VOLUMEDOWN = 20,
        
        PB_FUNCTION_SPEAKERON = 21,
        
        PB_FUNCTION_SPEAKEROFF = 22,
        
        PB_FUNCTION_FLASH = 23,
        
        PB_FUNCTION_DATAON = 24,
        
        PB_FUNCTION_DATAOFF = 25,
        
        PB_FUNCTION_DONOTDISTURB = 26,
        
        PB_FUNCTION_INTERCOM = 27,
        
        PB_FUNCTION_BRIDGEDAPP = 28,
        
        PB_FUNCTION_BUSY = 29,
        
        PB_FUNCTION_CALLAPP = 30,
        
        PB_FUNCTION_DATETIME = 31,
        
        PB_FUNCTION_DIRECTORY = 32,
        
        PB_FUNCTION_COVER = 33,
        
        PB_FUNCTION_CALLID = 34,
        
        PB_FUNCTION_LASTNUM = 35,
        
        PB_FUNCTION_NIGHTSRV = 36,
        
        PB_FUNCTION_SENDCALLS = 37,
        
        PB_FUNCTION_MSGINDICATOR = 38,
        
        PB_FUNCTION_REPDIAL = 39,
        
        PB_FUNCTION_SETREPDIAL = 40,
        
        PB_FUNCTION_SYSTEMSPEED = 41,
        
        PB_FUNCTION_STATIONSPEED = 42,
        
        PB_FUNCTION_CAMPON = 43,
        
        PB_FUNCTION_SAVEREPEAT = 44,
        
        PB_FUNCTION_QUEUECALL = 45,
        
        PB_FUNCTION_NONE = 46,
    }
    
    /// <summary>
    /// Members are distinct powers of two, so they can be combined with | and tested with &amp;.
    /// The enum has no [Flags] attribute, so ToString on a combination prints a number:
    /// PHONEDEVCAPGAIN | PHONEDEVCAPVOLUME is 1 | 4 = 5 and prints "5".
    /// </summary>
    public enum PHONEDEVICECAPS {
        
        PHONEDEVCAPGAIN = 1,
        
        PHONEDEVCAPHOOKSWITCH = 2,
        
        PHONEDEVCAPVOLUME = 4,
    }
    
    /// <summary>
    /// Values are single bits from 1 to 16, and there is no member for 0. default(PHONEDEVICEMODE)
    /// is therefore an unnamed value, and Enum.IsDefined returns false for it.
    /// </summary>
    public enum PHONEDEVICEMODE {
        
        PHONEDEVMODE_ONHOOK = 1,
        
        PHONEDEVMODE_MIC = 2,
        
        PHONEDEVMODE_SPEAKER = 4,
        
        PHONEDEVMODE_MICSPEAKER = 8,
        
        PHONEDEVMODE_UNKNOWN = 16,
    }
    
    /// <summary>
    /// Bit values allow a set of devices in one int. For example, PHONEDEVICEHANDSET |
    /// PHONEDEVICEHEADSET = 1 | 4 = 5, and (5 &amp; PHONEDEVICESPEAKER) == 0 shows the speaker is
    /// not in the set.
    /// </summary>
    public enum PHONEDEVICES {
        
        PHONEDEVICEHANDSET = 1,
        
        PHONEDEVICESPEAKER = 2,
        
        PHONEDEVICEHEADSET = 4,
    }
    
    /// <summary>
    /// Eight single-bit values from 1 to 128, so every combination fits in the low byte.
    /// LAMPMODE_UNKNOWN is 128, not 0, so a zero value matches no member.
    /// </summary>
    public enum PHONELAMP_MODE {
        
        LAMPMODE_DUMMY = 1,
        
        LAMPMODE_OFF = 2,
        
        LAMPMODE_STEADY = 4,
        
        LAMPMODE_WINK = 8,
        
        LAMPMODE_FLASH = 16,
        
        LAMPMODE_FLUTTER = 32,
        
        LAMPMODE_BROKENFLUTTER = 64,
        
        LAMPMODE_UNKNOWN = 128,
    }
    
    /// <summary>
    /// The two values are separate bits, so MONITOR | OWNER = 3 can hold both privileges at once.
    /// </summary>
    public enum PHONEPRIVILEGE {
        
        PRIVILEGE_MONITOR = 1,
        
        PRIVILEGE_OWNER = 2,
    }
    
    /// <summary>
    /// The 24 members are the bits 1 &lt;&lt; 0 through 1 &lt;&lt; 23, so all of them OR-ed
    /// together give 16777215, which stays within a positive int. Test a single change with (value
    /// &amp; PHONESTATE.PS_LAMP) != 0 rather than with ==, because several bits can be set
    /// together.
    /// </summary>
    public enum PHONESTATE {
        
        PS_OTHER = 1,
        
        PS_CONNECTED = 2,
        
        PS_DISCONNECTED = 4,
        
        PS_OWNER = 8,
        
        PS_MONITORS = 16,
        
        PS_DISPLAY = 32,
        
        PS_LAMP = 64,
        
        PS_RINGMODE = 128,
        
        PS_RINGVOLUME = 256,
        
        PS_HANDSETHOOKSWITCH = 512,
        
        PS_HANDSETVOLUME = 1024,
        
        PS_HANDSETGAIN = 2048,
        
        PS_SPEAKERHOOKSWITCH = 4096,
        
        PS_SPEAKERVOLUME = 8192,
        
        PS_SPEAKERGAIN = 16384,
        
        PS_HEADSETHOOKSWITCH = 32768,
        
        PS_HEADSETVOLUME = 65536,
        
        PS_HEADSETGAIN = 131072,
        
        PS_SUSPEND = 262144,
        
        PS_RESUME = 524288,
        
        PS_DEVSPECIFIC = 1048576,
        
        PS_REINIT = 2097152,
        
        PS_CAPSCHANGE = 4194304,
        
        PS_REMOVED = 8388608,
    }
    
    /// <summary>
    /// MS_SAPI4 is 0, so it is the value of an uninitialised field of this type.
    /// </summary>
    public enum SPEECH_API {
        
        MS_SAPI4 = 0,
        
        MS_SAPI5 = 1,
    }
    
    /// <summary>
    /// Values are declared out of numeric order and lie between 34 and 48 with gaps, for example
    /// between 39 and 43. An int cast to this type that falls in a gap yields an unnamed value, so
    /// Enum.IsDefined is the check for whether it is a listed event.
    /// </summary>
    public enum SR_EVENT_TYPE {
        
        SRE_INTERFERENCE = 44,
        
        SRE_RECO_STATE_CHANGE = 46,
        
        SRE_END_SR_STREAM = 34,
        
        SRE_SOUND_START = 35,
        
        SRE_SOUND_END = 36,
        
        SRE_FALSE_RECOGNITION = 43,
        
        SRE_HYPOTHESIS = 39,
        
        SRE_RECOGNITION = 38,
        
        SRE_START_SR_STREAM = 48,
    }
    
    /// <summary>
    /// Values run without gaps from 0 to 6, so a value v is a listed dialog exactly when 0 &lt;= v
    /// &lt;= 6.
    /// </summary>
    public enum SR_UI_DIALOG {
        
        SR_UI_AddRemoveWord = 0,
        
        SR_UI_UserTraining = 1,
        
        SR_UI_MicTraining = 2,
        
        SR_UI_RecoProfileProperties = 3,
        
        SR_UI_AudioProperties = 4,
        
        SR_UI_AudioVolume = 5,
        
        SR_UI_EngineProperties = 6,
    }
    
    /// <summary>
    /// FCanCreate plus FHidden: the same flags are used on the call and
    /// call-collection classes.
    /// </summary>
    [ComImport()]
    [Guid("DDC151CF-DB60-4C39-9DF2-88983F5396D4")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TAPIAddressClass : ITAPIAddress, TAPIAddress {
        
        /// <summary>
        /// Params is a VARIANT, so its contents and layout are whatever the COM object expects. The
        /// bool result is separate from failure reported as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        public virtual extern bool DevSpecific([MarshalAs(UnmanagedType.Struct)] object Params);
        
        /// <summary>
        /// Both parameters default to "", so a C# call with no arguments sends two empty BSTRs. The
        /// result is a TAPICall interface reference to a call object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TAPICall Pickup([In()] [MarshalAs(UnmanagedType.BStr)] string sDestAddr = "", [In()] [MarshalAs(UnmanagedType.BStr)] string sGroupID = "");
        
        /// <summary>
        /// Unlike Pickup, the destination address here has no default and must be supplied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TAPICall Unpark([MarshalAs(UnmanagedType.BStr)] string sDestAddr);
    }
    
    [ComImport()]
    [Guid("334098B3-FD71-4892-B9C7-01CC6C045F08")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class TAPICallClass : ITAPICall, TAPICall {
        
        /// <summary>
        /// The bool is the method's return value. A failed HRESULT raises an exception instead of
        /// returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        public virtual extern bool Answer();
        
        /// <summary>
        /// FileName crosses as a BSTR, so the path is resolved by the COM process, not by .NET.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern bool PlaybackFile([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        public virtual extern void Drop();
        
        /// <summary>
        /// Takes a file path as a BSTR, as PlaybackFile does, and returns bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        public virtual extern bool Record([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// DigitMode defaults to DIGITMODE_DTMF when omitted. ComAliasName records the type-library
        /// alias the enum came from.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        public virtual extern bool GenerateDTMF([MarshalAs(UnmanagedType.BStr)] string Keys, [ComAliasName("TAPIEXLib.TAPI_DIGITMODE")] [In()] TAPI_DIGITMODE DigitMode = TAPI_DIGITMODE.DIGITMODE_DTMF);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        public virtual extern bool Hold();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        public virtual extern bool UnHold();
        
        /// <summary>
        /// lDuration defaults to 0 when the caller leaves it out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        public virtual extern bool GenerateTone([ComAliasName("TAPIEXLib.TAPI_TONEMODE")] TAPI_TONEMODE ToneMode, [In()] int lDuration = 0);
        
        /// <summary>
        /// UserUserInfo defaults to "", so Accept() sends an empty BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        public virtual extern bool Accept([In()] [MarshalAs(UnmanagedType.BStr)] string UserUserInfo = "");
        
        /// <summary>
        /// Only NumDigits is required. TerminationDigits defaults to "" and DigitMode to
        /// DIGITMODE_DTMF.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(15)]
        public virtual extern bool GatherDigits(int NumDigits, [In()] [MarshalAs(UnmanagedType.BStr)] string TerminationDigits = "", [ComAliasName("TAPIEXLib.TAPI_DIGITMODE")] [In()] TAPI_DIGITMODE DigitMode = TAPI_DIGITMODE.DIGITMODE_DTMF);
        
        /// <summary>
        /// Returns void, so failure can only appear as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16)]
        public virtual extern void StopPlayBack();
        
        /// <summary>
        /// Returns void, as StopPlayBack does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(17)]
        public virtual extern void StopRecord();
        
        /// <summary>
        /// Returns an int rather than the bool that GenerateDTMF returns, so the two results cannot
        /// be handled alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(19)]
        public virtual extern int CancelGenerateDTMF();
        
        /// <summary>
        /// The media type goes as a LINEMEDIAMODE value, and the result is an int, not a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(22)]
        public virtual extern int MonitorMedia([ComAliasName("TAPIEXLib.LINEMEDIAMODE")] LINEMEDIAMODE MediaType);
        
        /// <summary>
        /// The destination address is passed as one BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(34)]
        public virtual extern bool BlindTransfer([MarshalAs(UnmanagedType.BStr)] string DestAddr);
        
        /// <summary>
        /// Takes a single dialable address as a BSTR and returns bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(35)]
        public virtual extern bool Redirect([MarshalAs(UnmanagedType.BStr)] string DialableAddr);
        
        /// <summary>
        /// FHidden keeps this member out of type-library browsers. It can
        /// still be called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(36)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern bool Deallocate();
        
        /// <summary>
        /// DestAddr crosses as a BSTR, and the bool result is separate from exception-reported
        /// failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(39)]
        public virtual extern bool Dial([MarshalAs(UnmanagedType.BStr)] string DestAddr);
        
        /// <summary>
        /// Returns bool, while SetupTransferEx returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(40)]
        public virtual extern bool SetupTransfer();
        
        /// <summary>
        /// ConsultCall is an in-only interface reference to a call object of the same TAPICall type
        /// that PrepareAddToConference hands back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(41)]
        public virtual extern bool AddToConference([In()] [MarshalAs(UnmanagedType.Interface)] TAPICall ConsultCall);
        
        /// <summary>
        /// ConsultCall is an out parameter, so the caller receives a new TAPICall reference through
        /// it in addition to the bool result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(42)]
        public virtual extern bool PrepareAddToConference([MarshalAs(UnmanagedType.Interface)] out TAPICall ConsultCall);
        
        /// <summary>
        /// The default value is namespace-qualified because the parameter is itself named
        /// TRANSFERMODE, the same as the enum type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(43)]
        public virtual extern bool CompleteTransfer([ComAliasName("TAPIEXLib.TRANSFERMODE")] [In()] TRANSFERMODE TRANSFERMODE = TAPIEXLib.TRANSFERMODE.TRANSFERMODE_TRANSFER);
        
        /// <summary>
        /// NumParties defaults to 3 when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(44)]
        public virtual extern bool SetupConference([In()] int NumParties = 3);
        
        /// <summary>
        /// Takes no arguments and returns bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(46)]
        public virtual extern bool RemoveFromConference();
        
        /// <summary>
        /// The privilege goes as a LINECALLPRIVILEGE value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(47)]
        public virtual extern bool SetCallPrivilege([ComAliasName("TAPIEXLib.LINECALLPRIVILEGE")] [In()] LINECALLPRIVILEGE newCallPrivilege);
        
        /// <summary>
        /// Takes no arguments and returns bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(50)]
        public virtual extern bool SecureCall();
        
        /// <summary>
        /// Same name as SetupTransfer but returns an int, so a caller switching between the two
        /// must change how it checks the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(57)]
        public virtual extern int SetupTransferEx();
        
        /// <summary>
        /// Returns void, so only an exception can signal failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(60)]
        public virtual extern void CancelGatherDigits();
        
        /// <summary>
        /// Duration is a plain 32-bit int, and its unit is set by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61)]
        public virtual extern bool MonitorSilence(int Duration);
        
        /// <summary>
        /// Buffer is an in-only VARIANT, so a byte[] arrives as a SAFEARRAY and changes made on the
        /// COM side are not copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(65)]
        public virtual extern bool WriteBuffer([In()] [MarshalAs(UnmanagedType.Struct)] object Buffer);
        
        /// <summary>
        /// Same name as TAPIAddressClass.DevSpecific, but it acts on the call object and its
        /// argument is named Data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(66)]
        public virtual extern bool DevSpecific([MarshalAs(UnmanagedType.Struct)] object Data);
        
        /// <summary>
        /// Matches GatherDigits without the DigitMode parameter. TerminationDigits again defaults
        /// to "".
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(72)]
        public virtual extern bool GatherDigitsEx(int NumDigits, [In()] [MarshalAs(UnmanagedType.BStr)] string TerminationDigits = "");
        
        /// <summary>
        /// The park address is passed in as a BSTR, while ParkIndirect returns an address instead
        /// of taking one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(76)]
        public virtual extern bool ParkDirect([MarshalAs(UnmanagedType.BStr)] string ParkAddress);
        
        /// <summary>
        /// The returned BSTR is copied into a managed string by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(77)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ParkIndirect();
        
        /// <summary>
        /// The three frequencies default to 0, so MonitorTones_Add(a, d) sends zeros for all of
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(78)]
        public virtual extern bool MonitorTones_Add(int AppSpecific, int Duration, [In()] int Frequency1 = 0, [In()] int Frequency2 = 0, [In()] int Frequency3 = 0);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(79)]
        public virtual extern void MonitorTones_Clear();
        
        /// <summary>
        /// Takes the same MemoryBuffer interface that MemoryBuffersClass.Item returns, so a buffer
        /// fetched from that collection can be passed straight in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(81)]
        public virtual extern bool PlayMemoryBuffer([MarshalAs(UnmanagedType.Interface)] MemoryBuffer MemoryBuffer);
        
        /// <summary>
        /// Data is a VARIANT, with the same marshaling as WriteBuffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(82)]
        public virtual extern bool Passthrough_Write([MarshalAs(UnmanagedType.Struct)] object Data);
        
        /// <summary>
        /// Returns the data as a BSTR copied into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(83)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Passthrough_ReadString();
        
        /// <summary>
        /// The runtime type of the returned object depends on what the COM object puts in the
        /// VARIANT. For example, a SAFEARRAY of bytes comes back as byte[].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(84)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Passthrough_Read();
        
        /// <summary>
        /// All frequencies and both amplitude floats default to 0. Unlike MonitorTones_Add this
        /// returns void, so a rejected tone can only surface as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(85)]
        public virtual extern void MonitorTonesEx_Add(int AppSpecific, int Duration, [In()] int Frequency1 = 0, [In()] int Frequency2 = 0, [In()] int Frequency3 = 0, [In()] int Frequency4 = 0, [In()] float MinAmpdB = 0F, [In()] float MaxAmpdB = 0F);
    }
    
    /// <summary>
    /// A ComImport collection of TAPICall objects that uses the same Item and enumerator pattern as
    /// MemoryBuffersClass, with the FHidden flag that the call classes also carry.
    /// </summary>
    [ComImport()]
    [Guid("9D2FA4C6-D801-426A-9269-CE3AF8AA0B6C")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("Item")]
    public class TAPICallsClass : ITAPICalls, TAPICalls, IEnumerable {
        
        /// <summary>
        /// DispId 0 makes Item the default member. Index goes as a VARIANT, and the object decides
        /// whether it accepts a number, a string or both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TAPICall Item([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// The same custom marshaler as in MemoryBuffersClass turns the COM enumerator into an
        /// IEnumerator, so foreach over this class yields the TAPICall objects as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, C" +
            "ustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
}
