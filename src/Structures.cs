/*
 * Describes binary layouts as packed sequential structs, so each marshals to a fixed byte count
 * with no padding and can be built from a received buffer by Deserializer.GetStruct. Small structs
 * wrap one raw integer or a few bytes and expose bit fields or 24-bit numbers through properties.
 * Their getters shift and mask, and their setters clear the field's bits before OR-ing in the
 * masked value, so out-of-range input is silently truncated. Larger structs nest these by value:
 * OutputConfig is 64 bytes, DeviceConfig holds sixteen of them, and DeviceStructSerial wraps one
 * DeviceConfig.
 */
using System;
using System.Runtime.InteropServices;

namespace ModbusConfigurator
{
    public class Structures
    {
        //zmienialna bitowo

        //wyslane bajtowo

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SerialParams
        {
            /// <summary>
            /// Packed 32-bit word: bits 0-23 baud rate, 24-25 stop bits, 26-27 parity, 28-31 mRes.
            /// It is the only field, so the struct marshals to 4 bytes.
            /// </summary>
            private UInt32 mParams;

            /// <summary>
            /// A 24-bit field allows values up to 16777215; for example 115200 is stored as
            /// 0x01C200 while the top byte is left unchanged.
            /// </summary>
            public UInt32 mBaudrate{
                get {return mParams & (0x00FFFFFF);}
                set {mParams = (mParams & (0xFF000000)) | (value & (0x00FFFFFF));}
            }

            /// <summary>
            /// Only two bits are kept: setting 5 shifts to 0x05000000, the mask leaves 0x01000000,
            /// and the getter then reads 1.
            /// </summary>
            public UInt32 mStopBits{
                get {return (mParams & (0x03000000)) >> 24;}
                set {mParams = mParams & 0xFCFFFFFF | value<<24 & (0x03000000);}
            }

            public UInt32 mParity
            {
                get { return (mParams & (0x0C000000)) >> 26; }
                set { mParams = mParams & 0xF3FFFFFF | value<<26 & (0x0C000000); }
            }

            /// <summary>
            /// The setter's mask 0xFFFFFFF keeps bits 0-27, so only the top nibble is replaced.
            /// </summary>
            public UInt32 mRes
            {
                get { return (mParams & (0xF0000000)) >> 28; }
                set { mParams = mParams & (0xFFFFFFF) | value<<28 & (0xF0000000); }
            }
        };

        /// <summary>
        /// Filler only: with Pack = 1 the six fields add up to 1+4+8+8+4+2 = 27 bytes, completing
        /// OutputConfig's 64 bytes. No member here reads or writes them, so their bytes come from
        /// marshalling or stay zero.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Reserved
        {
            private byte mRes3;
            private UInt32 mRes4;
            private UInt64 mRes5;
            private UInt64 mRes6;
            private UInt32 mRes7;
            private UInt16 mRes8;

        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ReactToDwa
        {
            /// <summary>
            /// Raw 16-bit word, public so the whole mask can be read or written at once: bit n-1
            /// holds mDWAn for n from 1 to 15 and bit 15 holds mBuzzer.
            /// </summary>
            public UInt16 mReactToDwa;

            /// <summary>
            /// Each flag getter returns 0 or 1; each setter keeps only the lowest bit of the value,
            /// so setting mDWA1 to 2 stores 2 &amp; 1 = 0 and clears the flag instead of setting
            /// it.
            /// </summary>
            public UInt16 mDWA1{
                get { return (UInt16)(mReactToDwa & 1); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xFFFE | value & 1); }
            }
            public UInt16 mDWA2
            {
                get { return (UInt16)((mReactToDwa & 2) >> 1); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xFFFD | value<<1 & 2); }
            }
            public UInt16 mDWA3
            {
                get { return (UInt16)((mReactToDwa & 4) >> 2); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xFFFB | value<<2 & 4); }
            }
            public UInt16 mDWA4
            {
                get { return (UInt16)((mReactToDwa & 8) >> 3); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xFFF7 | value<<3 & 8); }
            }
            public UInt16 mDWA5
            {
                get { return (UInt16)((mReactToDwa & 0x10) >> 4); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xFFEF | value<<4 & 0x10); }
            }
            public UInt16 mDWA6
            {
                get { return (UInt16)((mReactToDwa & 0x20) >> 5); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xFFDF | value<<5 & 0x20); }
            }
            public UInt16 mDWA7
            {
                get { return (UInt16)((mReactToDwa & 0x40) >> 6); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xFFBF | value<<6 & 0x40); }
            }
            public UInt16 mDWA8
            {
                get { return (UInt16)((mReactToDwa & 0x80) >> 7); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xFF7F | value<<7 & 0x80); }
            }
            public UInt16 mDWA9
            {
                get { return (UInt16)((mReactToDwa & 0x100) >> 8); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xFEFF | value<<8 & 0x100); }
            }
            public UInt16 mDWA10
            {
                get { return (UInt16)((mReactToDwa & 0x200) >> 9); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xFDFF | value<<9 & 0x200); }
            }
            public UInt16 mDWA11
            {
                get { return (UInt16)((mReactToDwa & 0x400) >> 10); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xFBFF | value<<10 & 0x400); }
            }
            public UInt16 mDWA12
            {
                get { return (UInt16)((mReactToDwa & 0x800) >> 11); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xF7FF | value<<11 & 0x800); }
            }
            public UInt16 mDWA13
            {
                get { return (UInt16)((mReactToDwa & 0x1000) >> 12); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xEFFF | value<<12 & 0x1000); }
            }
            public UInt16 mDWA14
            {
                get { return (UInt16)((mReactToDwa & 0x2000) >> 13); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xDFFF | value<<13 & 0x2000); }
            }
            public UInt16 mDWA15
            {
                get { return (UInt16)((mReactToDwa & 0x4000) >> 14); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0xBFFF | value<<14 & 0x4000); }
            }
            /// <summary>
            /// The highest bit; its setter mask 0x7FFF keeps the fifteen flag bits below it.
            /// </summary>
            public UInt16 mBuzzer
            {
                get { return (UInt16)((mReactToDwa & 0x8000) >> 15); }
                set { mReactToDwa = (UInt16)(mReactToDwa & 0x7FFF | value<<15 & 0x8000); }
            }

        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ActivationTime
        {
            /// <summary>
            /// Three bytes in low, middle, high order form one 24-bit little-endian number; the
            /// declaration order fixes the byte order in the marshalled buffer.
            /// </summary>
            private byte mActivL;
            private byte mActivM;
            private byte mActivH;

            /// <summary>
            /// Exposed as UInt64 though only 24 bits exist: 100000 (0x0186A0) is stored as low
            /// 0xA0, middle 0x86, high 0x01, and reading recombines them.
            /// </summary>
            public UInt64 mActivationTime
            {
                get { return (UInt64)(mActivH<<16 | mActivM<<8 | mActivL); }
                // Bits above 23 are dropped by the byte casts, so setting 0x1000001 reads back as
                // 1.
                set { mActivH = (byte)(value>>16); mActivM = (byte)(value>>8); mActivL = (byte)(value); }
            }
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ActivationDelay
        {
            private byte mActivDelL;
            private byte mActivDelM;
            private byte mActivDelH;
            /// <summary>
            /// Same 3-byte little-endian layout and truncation as ActivationTime.
            /// </summary>
            public UInt64 mActivationDelay {
                get { return (UInt64)(mActivDelH<<16 | mActivDelM<<8 | mActivDelL); }
                set { mActivDelH = (byte)(value>>16); mActivDelM = (byte)(value>>8); mActivDelL = (byte)(value); }
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OutNumResRez
        {
            /// <summary>
            /// One byte: bits 0-3 mOutputNumber, bit 4 mRes1, bit 5 mResetTimerOnDWA, bit 6 mRes2,
            /// bit 7 mResetTimerOnInput.
            /// </summary>
            private byte mResetRes;
            
        
            /// <summary>
            /// Four bits hold 0 to 15; higher bits of the value are discarded, so 17 is stored as
            /// 1.
            /// </summary>
            public byte mOutputNumber
            {
                get { return (byte)(mResetRes & 0xF); }
                set { mResetRes = (byte)(mResetRes & 0xF0 | value & 0xF); }
            }
            
            public byte mRes1
            {
                get { return (byte)((mResetRes & 0x10) >> 4); }
                set { mResetRes = (byte)(mResetRes & 0xEF | value<<4 & 0x10); }
            }
            
            /// <summary>
            /// Single-bit flags in this byte take only the lowest bit of the value and leave the
            /// other seven bits as they were.
            /// </summary>
            public byte mResetTimerOnDWA
            {
                get { return (byte)((mResetRes & 0x20) >> 5); }
                set { mResetRes = (byte)(mResetRes & 0xDF | value<<5 & 0x20); }
            }


            public byte mRes2
            {
                get { return (byte)((mResetRes & 0x40) >> 6); }
                set { mResetRes = (byte)(mResetRes & 0xBF | value<<6 & 0x40); }
            }

            public byte mResetTimerOnInput
            {
                get { return (byte)((mResetRes & 0x80) >> 7); }
                set { mResetRes = (byte)(mResetRes & 0x7F | value<<7 & 0x80); }
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct EventActivityAndRez
        {
            /// <summary>
            /// Low nibble mRes, high nibble mActive; each accessor covers 0-15 and the setters mask
            /// out anything larger.
            /// </summary>
            private byte mResAndEventActive;
            public byte mRes
            {
                get { return (byte)(mResAndEventActive & 0xF); }
                set { mResAndEventActive = (byte)(mResAndEventActive & 0xF0 | value & 0xF); }
            }
            public byte mActive
            {
                get { return (byte)((mResAndEventActive & 0xF0) >> 4); }
                set { mResAndEventActive = (byte)(mResAndEventActive & 0xF | value<<4 & 0xF0); }
            }

        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct EventInputAndTrigger
        {
            /// <summary>
            /// Low nibble mEventInput, high nibble mTrigger, packed the same way as
            /// EventActivityAndRez.
            /// </summary>
            private byte mEventInputAndTrigger;
            public byte mEventInput
            {
                get { return (byte)(mEventInputAndTrigger & 0xF); }
                set { mEventInputAndTrigger = (byte)(mEventInputAndTrigger & 0xF0 | value & 0xF); }
            }
            public byte mTrigger
            {
                get { return (byte)((mEventInputAndTrigger & 0xF0) >> 4); }
                set { mEventInputAndTrigger = (byte)(mEventInputAndTrigger & 0xF | value<<4 & 0xF0); }
            }

        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DWATrigger
        {
            /// <summary>
            /// Public raw byte holding two 4-bit triggers; writing it directly sets both at once.
            /// </summary>
            public byte mTriggers;
            /// <summary>
            /// Low nibble for the even trigger, high nibble for the odd one, so the eight bytes of
            /// DWATriggers hold sixteen triggers.
            /// </summary>
            public byte mEvenDWATrigger
            {
                get { return (byte)(mTriggers & 0xF); }
                set { mTriggers = (byte)((mTriggers & 0xF0) | value & 0xF); }
            }
            public byte mOddDWATrigger
            {
                get { return (byte)((mTriggers & 0xF0) >> 4); }
                set { mTriggers = (byte)((mTriggers & 0xF) | value<<4 & 0xF0); }
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DeactivationDelay
        {
            /// <summary>
            /// Same 3-byte little-endian 24-bit layout as ActivationTime; values above 0xFFFFFF
            /// lose their high bits.
            /// </summary>
            private byte mDeactivDelL;
            private byte mDeactivDelM;
            private byte mDeactivDelH;
            public UInt64 mDeactivationDelay
            {
                get { return (UInt64)(mDeactivDelH<<16 | mDeactivDelM<<8 | mDeactivDelL); }
                set { mDeactivDelH = (byte)(value>>16); mDeactivDelM = (byte)(value>>8); mDeactivDelL = (byte)(value); }
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ReactToSWA
        {
            /// <summary>
            /// 64-bit word: bits 0-17 are mEnableAlarm0-17, bits 18-35 are
            /// mAlarm0Reaction-mAlarm17Reaction, so alarm n's reaction sits at bit n+18; bits 36-63
            /// have no accessor and every setter leaves them unchanged.
            /// </summary>
            private UInt64 mReactToSwaAndRes;
            /// <summary>
            /// Getters return 0 or 1; setters keep only the value's lowest bit, as in the other
            /// flag structs.
            /// </summary>
            public UInt64 mEnableAlarm0{
                get { return mReactToSwaAndRes & 1; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFFFFE)) | (value & 0x01); }
            }
            public UInt64 mEnableAlarm1
            {
                get { return (mReactToSwaAndRes & 2)>>1; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFFFFD)) | (value << 1 & 0x02); }
            }
            public UInt64 mEnableAlarm2
            {
                get { return (mReactToSwaAndRes & 4) >> 2; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFFFFB)) | (value << 2 & 0x04); }
            }
            public UInt64 mEnableAlarm3
            {
                get { return (mReactToSwaAndRes & 8) >> 3; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFFFF7)) | (value << 3 & 0x08); }
            }
            public UInt64 mEnableAlarm4
            {
                get { return (mReactToSwaAndRes & 0x10) >> 4; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFFFEF)) | (value << 4 & 0x10); }
            }
            public UInt64 mEnableAlarm5
            {
                get { return (mReactToSwaAndRes & 0x20) >> 5; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFFFDF)) | (value << 5 & 0x20); }
            }
            public UInt64 mEnableAlarm6
            {
                get { return (mReactToSwaAndRes & 0x40) >> 6; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFFFBF)) | (value << 6 & 0x40); }
            }
            public UInt64 mEnableAlarm7
            {
                get { return (mReactToSwaAndRes & 0x80) >> 7; }
                // The parentheses differ from the lines above, but & binds tighter than |, so only
                // the shifted value is masked before OR-ing.
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFFF7F)) | (value << 7)& 0x80; }
            }
            public UInt64 mEnableAlarm8
            {
                get { return (mReactToSwaAndRes & 0x100) >> 8; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFFEFF)) | (value << 8) & 0x100; }
            }
            public UInt64 mEnableAlarm9
            {
                get { return (mReactToSwaAndRes & 0x200) >> 9; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFFDFF)) | (value << 9) & 0x200; }
            }
            public UInt64 mEnableAlarm10
            {
                get { return (mReactToSwaAndRes & 0x400) >> 10; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFFBFF)) | (value << 10) & 0x400; }
            }
            public UInt64 mEnableAlarm11
            {
                get { return (mReactToSwaAndRes & 0x800) >> 11; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFF7FF)) | (value << 11) & 0x800; }
            }
            public UInt64 mEnableAlarm12
            {
                get { return (mReactToSwaAndRes & 0x1000) >> 12; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFEFFF)) | (value << 12) & 0x1000; }
            }
            public UInt64 mEnableAlarm13
            {
                get { return (mReactToSwaAndRes & 0x2000) >> 13; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFDFFF)) | (value << 13) & 0x2000; }
            }
            public UInt64 mEnableAlarm14
            {
                get { return (mReactToSwaAndRes & 0x4000) >> 14; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFFBFFF)) | (value << 14 & 0x4000); }
            }
            public UInt64 mEnableAlarm15
            {
                get { return (mReactToSwaAndRes & 0x8000) >> 15; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFF7FFF)) | (value << 15) & 0x8000; }
            }
            public UInt64 mEnableAlarm16
            {
                get { return (mReactToSwaAndRes & 0x10000) >> 16; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFEFFFF)) | (value << 16) & 0x10000; }
            }
            public UInt64 mEnableAlarm17
            {
                get { return (mReactToSwaAndRes & 0x20000) >> 17; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFDFFFF)) | (value << 17) & 0x20000; }
            }

            /// <summary>
            /// Example: setting mAlarm0Reaction to 1 ORs in 1 &lt;&lt; 18 = 0x40000; the enable
            /// flags below are untouched.
            /// </summary>
            public UInt64 mAlarm0Reaction
            {
                get { return (mReactToSwaAndRes & 0x40000) >> 18; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFFBFFFF)) | (value << 18) & 0x40000; }
            }
            public UInt64 mAlarm1Reaction
            {
                get { return (mReactToSwaAndRes & 0x80000) >> 19; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFF7FFFF)) | (value << 19) & 0x80000; }
            }
            public UInt64 mAlarm2Reaction
            {
                get { return (mReactToSwaAndRes & 0x100000) >> 20; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFEFFFFF)) | (value << 20) & 0x100000; }
            }
            public UInt64 mAlarm3Reaction
            {
                get { return (mReactToSwaAndRes & 0x200000) >> 21; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFDFFFFF)) | (value << 21) & 0x200000; }
            }
            public UInt64 mAlarm4Reaction
            {
                get { return (mReactToSwaAndRes & 0x400000) >> 22; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFFBFFFFF)) | (value << 22) & 0x400000; }
            }
            public UInt64 mAlarm5Reaction
            {
                get { return (mReactToSwaAndRes & 0x800000) >> 23; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFF7FFFFF)) | (value << 23) & 0x800000; }
            }
            public UInt64 mAlarm6Reaction
            {
                get { return (mReactToSwaAndRes & 0x1000000) >> 24 ; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFEFFFFFF)) | (value << 24) & 0x1000000; }
            }
            public UInt64 mAlarm7Reaction
            {
                get { return (mReactToSwaAndRes & 0x2000000) >> 25; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFDFFFFFF)) | (value << 25) & 0x2000000; }
            }
            public UInt64 mAlarm8Reaction
            {
                get { return (mReactToSwaAndRes & 0x4000000) >> 26; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFFBFFFFFF)) | (value << 26) & 0x4000000; }
            }
            public UInt64 mAlarm9Reaction
            {
                get { return (mReactToSwaAndRes & 0x8000000) >> 27; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFF7FFFFFF)) | (value << 27) & 0x8000000; }
            }
            public UInt64 mAlarm10Reaction
            {
                get { return (mReactToSwaAndRes & 0x10000000) >> 28; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFEFFFFFFF)) | (value << 28) & 0x10000000; }
            }
            public UInt64 mAlarm11Reaction
            {
                get { return (mReactToSwaAndRes & 0x20000000) >> 29; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFDFFFFFFF)) | (value << 29) & 0x20000000; }
            }
            public UInt64 mAlarm12Reaction
            {
                get { return (mReactToSwaAndRes & 0x40000000) >> 30; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFFBFFFFFFF)) | (value << 30) & 0x40000000; }
            }
            public UInt64 mAlarm13Reaction
            {
                get { return (mReactToSwaAndRes & 0x80000000) >> 31; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFF7FFFFFFF)) | (value << 31) & 0x80000000; }
            }
            /// <summary>
            /// From here the masks exceed 32 bits; value is UInt64, so value &lt;&lt; 32 keeps its
            /// bit, whereas a 32-bit shift would wrap the count to zero.
            /// </summary>
            public UInt64 mAlarm14Reaction 
            { 
                get { return (mReactToSwaAndRes & 0x100000000) >> 32; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFEFFFFFFFF)) | value << 32 & 0x100000000; }
            }
            public UInt64 mAlarm15Reaction
            {
                get { return (mReactToSwaAndRes & 0x200000000) >> 33; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFDFFFFFFFF)) | value << 33 & 0x200000000; }
            }
            public UInt64 mAlarm16Reaction
            {
                get { return (mReactToSwaAndRes & 0x400000000) >> 34; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFFBFFFFFFFF)) | value << 34 & 0x400000000; }
            }
            public UInt64 mAlarm17Reaction
            {
                get { return (mReactToSwaAndRes & 0x800000000) >> 35; }
                set { mReactToSwaAndRes = (mReactToSwaAndRes & (0xFFFFFFF7FFFFFFFF)) | value << 35 & 0x800000000; }
            }
            
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DeviceConfig
        {
            /// <summary>
            /// Header: three single bytes, then 29 reserved bytes, making 32 bytes before the
            /// output array.
            /// </summary>
            public byte mAddr;
            public byte mDeviceType;
            public byte mNumberOfActiveOutputs;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 29)]
            public byte[] mRes;
            /// <summary>
            /// Sixteen 64-byte OutputConfig blocks stored inline, giving the whole struct 32 + 1024
            /// = 1056 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public OutputConfig[] mOutputConfig;

            /// <summary>
            /// The argument is unused; calling this constructor allocates the reserved bytes, the
            /// output array and each output's nested arrays at their SizeConst lengths, whereas
            /// default(DeviceConfig) leaves all of them null.
            /// </summary>
            public DeviceConfig(int pDummyParam)
            {
                mAddr = 0;
                mDeviceType = 0;
                mNumberOfActiveOutputs = 0;
                mRes = new byte[29];
                mOutputConfig = new OutputConfig[16];
                for(int i=0; i<mOutputConfig.Length; ++i)
                {
                    // Array elements are variables, so these assignments write into the stored
                    // OutputConfig and not into a copy; each output's other fields stay zero.
                    mOutputConfig[i].mEventReactionDevAddr.mEventReactionDevAddr = new byte[4];
                    mOutputConfig[i].mEventInputsAndTriggers.mEventInputAndTrigger = new EventInputAndTrigger[4];
                    mOutputConfig[i].mDWATriggers.mDWATriggers = new DWATrigger[8];
                }
            }
            /// <summary>
            /// Stores the caller's array reference, not a copy; later edits to that array, or to
            /// the one returned by GetOutputConfig, change this struct's data, and every copy of a
            /// DeviceConfig shares the same array.
            /// </summary>
            public void SetOutputConfig(OutputConfig[] pOutputConfig) { this.mOutputConfig = pOutputConfig; }
            public OutputConfig[] GetOutputConfig() { return mOutputConfig; }

        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DWATriggers
        {
            /// <summary>
            /// Eight bytes, each holding two 4-bit triggers.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public DWATrigger[] mDWATriggers;

            
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DeviceStructSerial
        {
            /// <summary>
            /// Two count bytes followed by one DeviceConfig, 1058 bytes in all.
            /// </summary>
            public byte mCurrentDeviceNo;
            public byte mNumberOfDevices;
            public DeviceConfig mDeviceConfig;

            
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct EventInputsAndTriggers
        {
            /// <summary>
            /// Four one-byte entries, each with an input nibble and a trigger nibble.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public EventInputAndTrigger[] mEventInputAndTrigger;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct EventReactionDevAddr
        {
            /// <summary>
            /// Four raw bytes with no accessors.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] mEventReactionDevAddr;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ModbusParams
        {
            /// <summary>
            /// A 4-byte SerialParams, one address byte and 11 reserved bytes: 16 bytes in all.
            /// </summary>
            public SerialParams mSerialParams;
            public byte mDeviceAddress;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
            public byte[] mRes;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OutputConfig
        {
            /// <summary>
            /// Byte offsets in this 64-byte block: mReactToDWA 0-1, mActivationTime 2-4,
            /// mActivationDelay 5-7, mOutNumDwaCancelDwaResRez 8, mEventActivityAndRez 9,
            /// mEventReactionDevAddr 10-13, mEventInputsAndTriggers 14-17, mDWATriggers 18-25,
            /// mDeactivationDelay 26-28, mReactToSWA 29-36, mReserved 37-63. Reordering fields
            /// shifts every later offset.
            /// </summary>
            public ReactToDwa mReactToDWA;
            public ActivationTime mActivationTime;
            public ActivationDelay mActivationDelay;

            //obieg wewnątrz struktury
            public OutNumResRez mOutNumDwaCancelDwaResRez;
            public EventActivityAndRez mEventActivityAndRez;
            public EventReactionDevAddr mEventReactionDevAddr;
            public EventInputsAndTriggers mEventInputsAndTriggers;
            public DWATriggers mDWATriggers;

            public DeactivationDelay mDeactivationDelay;
            /// <summary>
            /// Eight bytes starting at offset 29, not on an 8-byte boundary; Pack = 1 keeps it
            /// there without padding.
            /// </summary>
            public ReactToSWA mReactToSWA;
            public Reserved mReserved;
        }

        //Ustawienie wszystkich struktur na Sequential w celu uniknięcia padding'u na naprzemiennych bajtach (bez tego mimo użycia PACK=1 obserwuje się padding)
        //wersje softu i sprzętu przypisane do struktury Ping
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Ping
        {
            /// <summary>
            /// Two 8-byte version fields and a 16-bit size, 18 bytes; the array fields are null in
            /// a default instance until assigned or filled by marshalling.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] mFirmwareVersion;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] mHardwareVersion;
            public UInt16 mEEPROMSize;
        }
    }
}
