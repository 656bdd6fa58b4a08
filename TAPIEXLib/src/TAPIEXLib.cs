/*
 * Declares COM interop bindings for a telephony control: createable classes for the control
 * itself, lines, line collections, phones, phone collections and wave formats, plus the enums
 * their methods take and return. None of the classes has a managed body; every extern member
 * marked as a runtime internal call is forwarded by the CLR to the COM object named by the class
 * Guid. Objects usually flow outward from the control: it hands back a line by device ID or a wave
 * format by file name, a line hands back calls, and the collections hand back lines and phones by
 * index or through enumeration. Events raised by the control reach .NET subscribers through the
 * event interface listed on the control class.
 */
namespace TAPIEXLib
{

    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Collections.Generic;
    
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    [ComSourceInterfaces(typeof(_ITAPIExEvents))]
    [Guid("256DE321-02F0-4238-8116-2A40E62DDBFE")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class TAPIExCtlClass : ITAPIEx, TAPIExCtl, _ITAPIExEvents_Event {
        
        /// <summary>
        /// Returns the COM VARIANT_BOOL converted to a .NET bool, so -1 becomes true and 0 becomes
        /// false; the same conversion applies to every VariantBool return in this namespace.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        public virtual extern bool initialize();
        
        /// <summary>
        /// DispId -552 is the standard automation ID for an About box, so containers that call it
        /// by that ID reach this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-552)]
        public virtual extern void AboutBox();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        public virtual extern void UnInitialize();
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper, and the line
        /// object's lifetime then follows the COM reference count held by that wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TAPILine GetLineFromDeviceID(int DeviceID);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        public virtual extern void CloseAll();
        
        /// <summary>
        /// The file name is passed as a BSTR, and the result is the same WaveFormat interface that
        /// WaveFormatClass implements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern WaveFormat GetWaveFormat([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// When the caller omits Caption, the default string is written into the call site at
        /// compile time, so COM receives that text unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(26)]
        public virtual extern int ShowTTSConfigureDialog([In] [MarshalAs(UnmanagedType.BStr)] string Caption = "Propery Page");
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(29)]
        public virtual extern void LoadLicenseFromReg();
        
        /// <summary>
        /// Enable defaults to true, so a call with no argument passes true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        public virtual extern bool RegReqMakeCallRecipient([In] bool Enable = true);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(36)]
        public virtual extern int ShowSRConfigureDialog([In] [MarshalAs(UnmanagedType.BStr)] string Caption = "Propery Page");
        
        /// <summary>
        /// TimeOutms defaults to 60000, which is 60 seconds; the int result comes straight from the
        /// COM method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(43)]
        public virtual extern int WaitForReply(int requestID, [In] int TimeOutms = 60000);
        
        /// <summary>
        /// Takes the same CountryIndex argument as GetCountryCode, so one index can be used to read
        /// both a country's name and its code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(48)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCountryName(int CountryIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(49)]
        public virtual extern int GetCountryCode(int CountryIndex);
    }
    
    /// <summary>
    /// Every member is a distinct single bit, from 1 (bit 0, IDLE) up to 32768 (bit 15, UNKNOWN),
    /// so no two states share a value and each can be tested with a bitwise AND.
    /// </summary>
    public enum TAPI_CALLSTATE {
        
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
    /// Marshalled to COM as its underlying int, like every enum here, so only the numeric value
    /// crosses the boundary.
    /// </summary>
    public enum TAPI_DIGITMODE {
        
        DIGITMODE_DTMF = 2,
        
        DIGITMODE_DTMFEND = 4,
        
        DIGITMODE_PULSE = 1,
        
        DIGITMODE_MF = 2,
    }
    
    /// <summary>
    /// Each tone is its own bit, from 2 (bit 1) through 16 (bit 4).
    /// </summary>
    public enum TAPI_TONEMODE {
        
        TTM_RINGBACK = 2,
        
        TTM_BUSY = 4,
        
        TTM_BEEP = 8,
        
        TTM_BILLING = 16,
    }
    
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden)]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B5693E94-17D9-4D55-BC3D-158962593103")]
    public partial class TAPILineClass : ITAPILine, TAPILine {
        
        /// <summary>
        /// Close and Open are separate dispatch members (IDs 2 and 3), so a caller can open and
        /// close the same line more than once on one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern void Close();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        public virtual extern bool Open();
        
        /// <summary>
        /// The number is marshalled as a BSTR, and the returned TAPICall arrives as an interface
        /// pointer wrapped for .NET.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TAPICall MakeCall([MarshalAs(UnmanagedType.BStr)] string PhoneNumber);
        
        /// <summary>
        /// WindowHandle defaults to 0 and DeviceClass to an empty string; both defaults are
        /// compiled into callers that leave them out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        public virtual extern int ConfigDlg([In] int WindowHandle = 0, [In] [MarshalAs(UnmanagedType.BStr)] string DeviceClass = "");
        
        /// <summary>
        /// The ComAliasName attribute keeps the type library's enum name for tools, while the state
        /// value itself is passed to COM as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TAPICall FindCall([ComAliasName("TAPIEXLib.TAPI_CALLSTATE")] TAPI_CALLSTATE State);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TAPICall GetCallFromHandle(int CallHandle);
        
        /// <summary>
        /// Both calls are passed as COM interface pointers, so they must be TAPICall objects
        /// obtained from the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        public virtual extern bool SwapHold([MarshalAs(UnmanagedType.Interface)] TAPICall Call1, [MarshalAs(UnmanagedType.Interface)] TAPICall Call2);
        
        /// <summary>
        /// Param is marshalled as a VARIANT, so any .NET value that can be converted to a VARIANT
        /// may be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        public virtual extern bool DevSpecificFeature([ComAliasName("TAPIEXLib.PHONEBUTTONFUNCTION")] PHONEBUTTONFUNCTION Feature, [MarshalAs(UnmanagedType.Struct)] object Param);
        
        /// <summary>
        /// Params travels as a VARIANT; AddressID defaults to 0 when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(34)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        public virtual extern bool DevSpecific([MarshalAs(UnmanagedType.Struct)] object Params, [In] int AddressID = 0);
        
        /// <summary>
        /// TranslateOptions defaults to 0, the enum value with no members set; the translated
        /// result comes back as an AddressTranslationInfo interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AddressTranslationInfo TranslateAddress([MarshalAs(UnmanagedType.BStr)] string sAddressToTranslate, int PermanentCardID, [In] [ComAliasName("TAPIEXLib.LINETRANSLATEOPTION")] LINETRANSLATEOPTION TranslateOptions = 0);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        public virtual extern bool TranslateDialog(int hwndOwner, [MarshalAs(UnmanagedType.BStr)] string sAddressIn);
        
        /// <summary>
        /// Unlike MakeCall, this returns only a success flag and no call object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(42)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        public virtual extern bool MakeCallEx([MarshalAs(UnmanagedType.BStr)] string PhoneNumber);
        
        /// <summary>
        /// The status flag and the new bool value are passed together, so one call changes one
        /// status to the given value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(43)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        public virtual extern bool SetDeviceStatus([ComAliasName("TAPIEXLib.LINEDEVSTATUSFLAGS")] LINEDEVSTATUSFLAGS StatusToChange, bool newStatus);
    }
    
    [ComImport()]
    [Guid("560AC039-F224-4823-93CD-9435C79D9DBB")]
    [ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("Item")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden)]
    public partial class TAPILinesClass : ITAPILines, TAPILines, IEnumerable {
        
        /// <summary>
        /// DispId 0 is the automation default member, and together with DefaultMember("Item") this
        /// lets COM and VB-style callers index the collection directly. Index is marshalled as a
        /// VARIANT, so it can carry either a number or a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TAPILine Item([In] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// DispId -4 is the standard automation ID for a new enumerator. The custom marshaler wraps
        /// the COM IEnumVARIANT in an IEnumerator, which is what lets foreach walk the lines; the
        /// attribute is restricted so type-library browsers hide it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
    
    [ComImport()]
    [Guid("EC2B4109-5F67-4848-9E40-CD0C94093E0F")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden)]
    public partial class TAPIPhoneClass : ITAPIPhone, TAPIPhone {
        
        /// <summary>
        /// Open reports success as a bool, while Close returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        public virtual extern bool Open();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16)]
        public virtual extern void Close();
        
        /// <summary>
        /// Data travels as a VARIANT, as with the line's DevSpecific, but here no address ID is
        /// taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        public virtual extern bool DevSpecific([MarshalAs(UnmanagedType.Struct)] object Data);
        
        /// <summary>
        /// Returns the lamp mode as the PHONELAMP_MODE enum, which the ComAliasName on the return
        /// ties to its type-library name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(29)]
        [return: ComAliasName("TAPIEXLib.PHONELAMP_MODE")]
        public virtual extern PHONELAMP_MODE GetButtonLampMode(int ButtonLampID);
    }
    
    [ComImport()]
    [Guid("FF700D01-8E28-487C-9597-5640857FFF58")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden)]
    [DefaultMember("Item")]
    public partial class TAPIPhonesClass : ITAPIPhones, TAPIPhones, IEnumerable {
        
        /// <summary>
        /// Same indexing pattern as TAPILinesClass.Item: dispatch ID 0, a VARIANT index, and an
        /// interface result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TAPIPhone Item([In] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// Same enumerator bridging as the line collection, so foreach over the phones works
        /// through IEnumVARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Chooses between conference (2) and plain transfer (1).
    /// </summary>
    public enum TRANSFERMODE {
        
        TRANSFERMODE_CONFERENCE = 2,
        
        TRANSFERMODE_TRANSFER = 1,
    }
    
    /// <summary>
    /// VCMD_SOURCE_LISTANDCFGXML (3) equals LIST (1) OR CFGXML (2), so the combined source is both
    /// bits set.
    /// </summary>
    public enum VOICECMD_SOURCE {
        
        VCMD_SOURCE_LIST = 1,
        
        VCMD_SOURCE_CFGXML = 2,
        
        VCMD_SOURCE_LISTANDCFGXML = 3,
    }
    
    /// <summary>
    /// Members are numbered from 0 and run in table order, so each value works as an index into a
    /// list of formats.
    /// </summary>
    public enum WAVEFORMAT_INDEX {
        
        PCM_8KHz_8BITS_MONO = 0,
        
        PCM_11KHz_8BITS_MONO = 1,
        
        PCM_22KHz_8BITS_MONO = 2,
        
        PCM_8KHz_16BITS_MONO = 3,
        
        PCM_11KHz_16BITS_MONO = 4,
        
        PCM_22KHz_16BITS_MONO = 5,
        
        DIALOGIC_OKI_ADPCM_6KHz_4BITS_MONO = 6,
        
        DIALOGIC_OKI_ADPCM_8KHz_4BITS_MONO = 7,
        
        MULAW_6KHz_8BITS_MONO = 8,
        
        MULAW_8KHz_8BITS_MONO = 9,
        
        MULAW_11KHz_8BITS_MONO = 10,
        
        ALAW_6KHz_8BITS_MONO = 11,
        
        ALAW_8KHz_8BITS_MONO = 12,
        
        ALAW_11KHz_8BITS_MONO = 13,
        
        ADPCM_8KHZ_MONO = 14,
        
        ADPCM_11KHZ_MONO = 15,
        
        TRUESPEECH_8KHZ1BITMONO = 15,
    }
    
    /// <summary>
    /// Each speak state is its own bit (1, 2, 4), so the values can be tested separately.
    /// </summary>
    public enum TTS_SPEAK_STATE {
        
        TTS_SPEAK_START = 1,
        
        TTS_SPEAK_COMPLETE = 2,
        
        TTS_SPEAK_BOOKMARK = 4,
    }
    
    [ComImport()]
    [Guid("FE6CA1DD-33C2-4675-91A0-0CDE434D2E3A")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden)]
    public partial class WaveFormatClass : IWaveFormat, WaveFormat {
        
        /// <summary>
        /// Takes no arguments and returns nothing, so the format's state is changed only inside the
        /// COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(12)]
        public virtual extern void ResetDefault();
        
        /// <summary>
        /// Caption defaults to its constant text when omitted, and the bool result comes back from
        /// COM's VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        public virtual extern bool ShowSelectionDialog([In] [MarshalAs(UnmanagedType.BStr)] string Caption = "Wave format selection");
    }
}
