/*
 * Wraps a native hub DLL through cdecl P/Invoke and turns its raw frames into a managed reply
 * object. init opens two event instances (eiId, eiIdPoll) and then the hub (hubId), and close
 * releases them in reverse order. Every register, RSSI, calibration, config and data call passes
 * hubId plus eiId, and eiId is where error text is read from. sendHubGetDataAndManageReply reads
 * one frame into a shared union, copies it into managedReturnedDataFromHub, and records bad
 * lengths or types in static fields. Crc16Ccitt must build the table before ComputeChecksum is
 * used.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;	// Needed for DLL imports, Marshal
using System.Windows.Forms;
using GalviZa.CsmaDemo;

namespace GalviZa.CsmaDemo
{
    public class HubApi
    {
        public const int CHAN_WIDTH = 303407;
        public const int SYNTH_Q = 5;
        public const int RSSI_TO_DB = 92;
        /// <summary>
        /// With INIT_ERR_DONT_CONNECT, init opens only the event instances and returns before
        /// opening the hub.
        /// </summary>
        public const byte INIT_ERR_AND_CONNECT = 1;
        public const byte INIT_ERR_DONT_CONNECT = 2;
        private const ushort poly = 0x1021;

        /// <summary>
        /// These are only ever set by this class, never cleared, so a flagged value stays set until
        /// the caller resets it.
        /// </summary>
        public static byte snhErrorGtMaxPayloadLength;
        public static int snhValueBadPayloadLength;
        public static byte snhErrorType;
        public static int snhValueBadType;

        /// <summary>
        /// This becomes true only after HubOpen succeeds. While it is false, setConfig returns 0
        /// without calling the DLL.
        /// </summary>
        public Boolean initialized;
        public Boolean noHardware;
        /// <summary>
        /// A single frame buffer, reused by each poll, which HubGetData overwrites every time.
        /// </summary>
        public __rf_frame unsafeRfFrameUnionInst;

        public unsafe HubApi()
        {
        }

        /// <summary>
        /// Returns 0 on success. On failure it sets err, calls close to release whatever was
        /// opened, and returns -1.
        /// </summary>
        public virtual unsafe Int32 init(Byte whatToInit, ref String err)
        {
            EI_SPECS ei_specs;
            HUB_SPECS hub_specs;

            // Clearing the flags makes sequence tracking restart for every source after a re-init.
            for (int galvizaAddr = 0; galvizaAddr < nodeSeqNumberingStarted.Length; galvizaAddr++)
            {
                nodeSeqNumberingStarted[galvizaAddr] = false;
            }


            // The DLL fills the specs once, and both EiOpen calls reuse them.
            EiInitSpecs(out ei_specs, sizeof(EI_SPECS));

            // Open head- and cmd-capturing (emulator or empty) event-instance
            if ((eiId = EiOpen(ref ei_specs, sizeof(EI_SPECS))) == null)
            {
                // With a null event instance, errReport returns the text passed in.
                err = errReport("Failed EiOpen().", null);
            }
            // Open capture-acquisition event-instance
            // This is only important when an emulator is used.
            else if ((eiIdPoll = EiOpen(ref ei_specs, sizeof(EI_SPECS))) == null)
            {
                err = errReport("Failed EiOpen().", null);
            }
            else
            {
                // This returns 0 with both event instances open but hubId still null and
                // initialized still false.
                if (whatToInit == INIT_ERR_DONT_CONNECT)
                {
                    return 0;
                }

                HubInitSpecs(out hub_specs, sizeof(HUB_SPECS));

                // Open hub
                hubId = HubOpen(ref hub_specs, sizeof(HUB_SPECS), eiId);
                if (hubId == null)
                {
                    err = errReport("Failed HubOpen(): ", eiId);
                }
                else
                {
                    initialized = true;

                    return 0;
                }
            }

            // close writes its own errors into a scratch string, so err keeps the message from the
            // step that failed.
            String szErr = "";
            close(ref szErr);
            return (-1);
        }

        /// <summary>
        /// Closes only the handles that are non-null and nulls each one even when its close fails,
        /// so a repeated call skips them. Returns -1 if any close failed, and err then holds the
        /// last failure's text.
        /// </summary>
        public virtual unsafe Int32 close(ref String err)
        {
            Int32 rslt = 0;


            // Close hub
            if (hubId != null)
            {
                // HubClose takes eiId, so the hub is closed before that event instance.
                if (HubClose(hubId, eiId) < 0)
                {
                    err = errReport("Failed AdpClose(): ", eiId);
                    rslt = (-1);
                }
                hubId = null;
            }

            // Close head- and cmd-capturing (emulator or empty) event-instance
            if(eiId != null)
            {
                if (EiClose(eiId) < 0)
                {
                    err = errReport("Failed EiClose().", null);
                    rslt = (-1);
                }
                eiId = null;
            }

            // Close capture-acquisition event-instance
            if (eiIdPoll != null)
            {
                if (EiClose(eiIdPoll)< 0)
                {
                    err = errReport("Failed EiClose().", null);
                    rslt = (-1);
                }
                eiIdPoll = null;
            }

            initialized = false;


            return (rslt);
        }

        /// <summary>
        /// When an event instance is given, the text comes from EiGetMsg and area is ignored. For
        /// example, "Failed HubOpen(): " never appears in err, because eiId is passed there.
        /// </summary>
        protected unsafe String errReport(String area, void* eiId)
        {
            String ret;

            if (eiId != null)
            {
                ret = new String(EiGetMsg(eiId));
            }
            else
            {
                ret = area;
            }

            return (ret);
        }

        /// <summary>
        /// For example, 770 counts / 384.836 gives about 2.00 V.
        /// </summary>
        public Double scaleBattToVoltage(Int32 battAdcCounts)
        {
            Double retVal;

            retVal = battAdcCounts;
            retVal /= 384.836;   // ADC counts per volt

            return retVal;
        }

        /// <summary>
        /// Affects all 256 source slots. arrivalTimeUsBySrc, totalPacketsBySrc and seqBreakBySrc
        /// are left unchanged.
        /// </summary>
        public void resetAllOverduePacketTimers()
        {
            for (int i = 0; i < nextPacketOverdueTimeUsBySrc.Length; i++)
            {
                nextPacketOverdueTimeUsBySrc[i] = 0;
            }
            
            for (int i = 0; i < previousSeqNums.Length; i++)
            {
                previousSeqNums[i] = 0;
            }

            for (int i = 0; i < nodeSeqNumberingStarted.Length; i++)
            {
                nodeSeqNumberingStarted[i] = false;
            }
        }


        /// <summary>
        /// Table-driven CRC-16 with the 0x1021 polynomial, processed MSB first. Crc16Ccitt must run
        /// first, because otherwise the table is all zeros and the result just shifts the initial
        /// value. howMany must not exceed bytes.Length; the bytes are only read.
        /// </summary>
        public ushort ComputeChecksum(ref byte[] bytes, int howMany)
        {
            ushort checksum = initialValue;

            for (int i = 0; i < howMany; ++i)
            {
                // The top byte of the running CRC is XORed with the data byte to pick a table
                // entry, and the ushort cast drops the bits shifted out. With seed 0xFFFF and a
                // first byte 0x31, the index is 0xCE and the new value is 0xFF00 ^ table[0xCE].
                checksum = (ushort)((checksum << 8) ^ table[((checksum >> 8) ^ (0xff & bytes[i]))]);
            }

            return checksum;
        }

        public byte[] ComputeChecksumBytes(ref byte[] bytes, int howMany)
        {
            ushort checksum = this.ComputeChecksum(ref bytes, howMany);
            // The two bytes come out in the machine's byte order (see
            // BitConverter.IsLittleEndian).
            return BitConverter.GetBytes(checksum);
        }

        public enum InitialCrcValue
        {
            Zeros = 0x0000,
            NonZero1 = 0xFFFF,
            NonZero2 = 0x1d0f,
        }

        /// <summary>
        /// Stores the seed for ComputeChecksum and fills each table entry with the CRC of byte i
        /// shifted through eight MSB-first steps of poly. For i = 1: a = 0x0100 reaches bit 15 only
        /// on the eighth step, so table[1] = 0x1021. The table does not depend on the seed, so
        /// calling this again only changes the seed.
        /// </summary>
        public void Crc16Ccitt(InitialCrcValue initialValue)
        {
            this.initialValue = (ushort)initialValue;

            ushort temp, a;
            for (int i = 0; i < table.Length; i++)
            {
                temp = 0;
                a = (ushort)(i << 8);
                for (int j = 0; j < 8; j++)
                {
                    // The XOR joins the next data bit with the remainder's top bit, and a set
                    // result means the polynomial is subtracted.
                    if (((temp ^ a) & 0x8000) != 0)
                    {
                        temp = (ushort)((temp << 1) ^ poly);
                    }
                    else
                    {
                        temp <<= 1;
                    }
                    a <<= 1;
                }
                table[i] = temp;
            }
        }

        /// <summary>
        /// Returns the register value, or -1 when the DLL reports a negative result. Error text is
        /// not gathered here.
        /// </summary>
        public unsafe Int32 registerRead(uint register)
        {
            Int32 regVal = 0;
            if ((regVal = HubReadReg(hubId, register, eiId)) < 0)
            {
                return (-1);
            }
            return (regVal);
        }

        /// <summary>
        /// Returns only the peak byte (0 to 255) of the reading; the average is dropped and err is
        /// not written. A DLL failure gives -1.
        /// </summary>
        public unsafe Int32 rssi(ref RAD_CHAN_SPECS chanSpecs, uint nSampPowOf2, ref String err)
        {
            RAD_RSSI rr = new RAD_RSSI();

            if (HubRssi(hubId, ref chanSpecs, nSampPowOf2, out rr, sizeof(RAD_RSSI), eiId) < 0)
            {
                return (-1);
            }
            return (rr.peak);
        }

        public unsafe Int32 registerWrite(uint register, uint regVal)
        {
            if (HubWriteReg(hubId, register, regVal, eiId) < 0)
            {
                return (-1);
            }
            return 0;
        }

        /// <summary>
        /// The enum value (0 to 3) is passed to the DLL as a uint.
        /// </summary>
        public unsafe int calibrate(RAD_CALS cal, ref String err)
        {
            if (HubCal(hubId, (uint)cal, eiId) < 0)
            {
                
                return (-1);
            }
            return 0;

        }

        public unsafe int setConfig(RAD_CONFIG rc, ref String err)
        {
            if (!initialized)
            {
                return 0;   // Not initialized so hubId won't be valid, so just return 0.
            }

            // The config struct is passed by reference along with its size. On failure the DLL's
            // message is put in err.
            if (HubSetConfig(hubId, ref rc, sizeof(RAD_CONFIG), eiId) < 0)
            {
                err = errReport("Failed HubSetConfig(): ", eiId);
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// One poll of the hub: the next frame goes into unsafeRfFrameUnionInst and is copied into
        /// managedReturnedDataFromHub. A zero data length means no frame was waiting. Frames whose
        /// length or type cannot be right are flagged in the SNH statics for the caller to report.
        /// </summary>
        public unsafe Int32 sendHubGetDataAndManageReply(RichTextBox rtf)
        {
            // A negative DLL result is passed back unchanged, and the reply object keeps the
            // previous poll's contents.
            Int32 rslt = HubGetData(hubId, out unsafeRfFrameUnionInst, sizeof(__rf_frame), eiId);
            if (rslt < 0)
            {
                return rslt;
            }

            __frame_hdr hdr = unsafeRfFrameUnionInst.Gen_Frame.hdr;
            // reply refers to the shared managedReturnedDataFromHub object, so these writes update
            // it in place. Fields not written on this poll, such as FRbatt after a length
            // mismatch, keep earlier values.
            DLL_HUB_REPLY_PKT_MANAGED reply = managedReturnedDataFromHub;
            // The timestamp is taken after the DLL returns the frame.
            reply.qpc_us_after_dma_blk_rcvd = (Int64)Util.Util.qpcUs();
            reply.FRtype = hdr.type;
            reply.FRhlen = hdr.hlen;
            reply.FRseqnum = hdr.seqnum;
            reply.FRdest = hdr.dest;
            reply.FRsrc = hdr.src;
            reply.FRnet = hdr.net;
            reply.FRflags = hdr.flags;
            reply.FRhcs1 = hdr.hcs1;
            reply.FRhcs2 = hdr.hcs2;
            reply.FRdlen = hdr.dlen;
            reply.dataLength = hdr.dlen;
            fixed (__rf_frame* frame = &unsafeRfFrameUnionInst)
            {
                // The copy is capped at 254, the destination's length. Since dlen is a byte, only
                // 255 exceeds the cap, and 254 bytes are copied then. When dlen is 0, nothing is
                // copied.
                Marshal.Copy((IntPtr)frame->Gen_Frame.bytes, reply.DataFrameData, 0, Math.Min((int)hdr.dlen, galvizaConstants.DATA_PAYLOAD_LEN_MAX));
            }

            if (hdr.dlen != 0)
            {
                // The only dlen value that reaches this branch is 255.
                if (hdr.dlen > galvizaConstants.DATA_PAYLOAD_LEN_MAX)
                {
                    snhErrorGtMaxPayloadLength = 1;
                    snhValueBadPayloadLength = hdr.dlen;
                }
                else if (hdr.src <= galvizaConstants.LAST_LEGAL_NODE_TYPE)
                {
                    // For example, with src 3 (ECG) and dlen 102, FRbatt comes from payload byte
                    // 100 and FRnodeRSSI from byte 101. Any other length is recorded in
                    // snhValueBadPayloadLength without a flag byte being set.
                    if (hdr.dlen == galvizaConstants.nodePacketSize[hdr.src])
                    {
                        reply.FRbatt = reply.DataFrameData[galvizaConstants.nodeBattInDataArr[hdr.src]];
                        reply.FRnodeRSSI = reply.DataFrameData[galvizaConstants.nodeRssiInDataArr[hdr.src]];
                    }
                    else
                    {
                        snhValueBadPayloadLength = hdr.dlen;
                    }
                }
                // The type check runs for every nonzero-length frame, including one already
                // flagged for its length.
                if (hdr.type != galvizaConstants.DATA_TYPE && hdr.type != galvizaConstants.ACK_TYPE)
                {
                    snhErrorType = 1;
                    snhValueBadType = hdr.type;
                }
                // When a text box is given, each frame's ten header bytes are appended as one line
                // of hex.
                if (rtf != null)
                {
                    rtf.AppendText(String.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2} {6:X2} {7:X2} {8:X2} {9:X2}" + Environment.NewLine,
                        hdr.type, hdr.hlen, hdr.seqnum, hdr.dest, hdr.src, hdr.net, hdr.flags, hdr.hcs1, hdr.hcs2, hdr.dlen));
                }
            }
            return 0;
        }

        public byte[] surfRegisters = new byte[0x89];
        public byte[] rssiResults = new byte[150];
        
        /// <summary>
        /// Serialization keeps only the timestamp, dataLength and payload; the FR header fields are
        /// not saved.
        /// </summary>
        [Serializable]
        public class DLL_HUB_REPLY_PKT_MANAGED : ISerializable
        {
            public Int64 qpc_us_after_dma_blk_rcvd;
            public Int32 dataLength;

            public Byte FRtype;
            public Byte FRhlen;
            public Byte FRseqnum;
            public Byte FRdest;
            public Byte FRsrc;
            public Byte FRnet;
            public Byte FRflags;
            public Byte FRhcs1;
            public Byte FRhcs2;
            public Byte FRdlen;
            public Int32 FRbatt;
            public Byte FRnodeRSSI;
            public Byte FRhubRSSI;
            public Byte FRdcs1;
            public Byte FRdcs2;
            public Byte[] DataFrameData = new byte[GalviZa.CsmaDemo.galvizaConstants.DATA_PAYLOAD_LEN_MAX];

            public DLL_HUB_REPLY_PKT_MANAGED() // constructor
            {
                dataLength = 0;
            }

            public DLL_HUB_REPLY_PKT_MANAGED(SerializationInfo info, StreamingContext ctxt)
            {
                qpc_us_after_dma_blk_rcvd = (Int64)info.GetValue("qpc_us_after_dma_blk_rcvd", typeof(Int64));
                dataLength = (Byte)info.GetValue("dataLength", typeof(Byte));
                DataFrameData = (Byte[])(info.GetValue("DataFrameData", typeof(Byte[])));
            }
            public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
            {
                info.AddValue("qpc_us_after_dma_blk_rcvd", qpc_us_after_dma_blk_rcvd);
                info.AddValue("dataLength", dataLength);
                info.AddValue("DataFrameData", DataFrameData);
            }
        };

        /// <summary>
        /// A single instance that every poll reuses, so a held reference shows the next frame once
        /// the next poll runs.
        /// </summary>
        public DLL_HUB_REPLY_PKT_MANAGED managedReturnedDataFromHub = new DLL_HUB_REPLY_PKT_MANAGED();
        public DLL_HUB_REPLY_PKT_MANAGED managedDupSamplesFromDma = new DLL_HUB_REPLY_PKT_MANAGED();

        /// <summary>
        /// These arrays have 256 entries so that any src byte can index them.
        /// </summary>
        public Boolean[] nodeSeqNumberingStarted = new Boolean[256];
        public Byte[] previousSeqNums = new Byte[256];
        public Double[] arrivalTimeUsBySrc = new Double[256]; // QPC counter us
        public Double[] nextPacketOverdueTimeUsBySrc = new Double[256];
        /// <summary>
        /// NODE_IS_PULSEOX + 1 gives five slots, one per node type.
        /// </summary>
        public Int32[] totalPacketsBySrc = new int[galvizaConstants.NODE_IS_PULSEOX + 1];
        public Int32[] seqBreakBySrc = new int[galvizaConstants.NODE_IS_PULSEOX + 1];

        public Boolean stopRssi = false;

        //references to unmanaged dll
        #region ADP Imports
        [DllImport("GalviZaDll_1_X_X", CallingConvention = CallingConvention.Cdecl)]
        static extern void EiInitSpecs(out EI_SPECS specs, Int32 specsSize);

        /// <summary>
        /// Every native call takes an event instance as its last argument. Callers treat a negative
        /// return as failure and read the message through EiGetMsg.
        /// </summary>
        [DllImport("GalviZaDll_1_X_X", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe void* EiOpen(ref EI_SPECS specs, Int32 specsSize);

        [DllImport("GalviZaDll_1_X_X", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe SByte* EiGetMsg(void* e);

        [DllImport("GalviZaDll_1_X_X", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe Int32 EiClose(void* e);

        [DllImport("GalviZaDll_1_X_X", CallingConvention = CallingConvention.Cdecl)]
        static extern void HubInitSpecs(out HUB_SPECS specs, Int32 specsSize);

        [DllImport("GalviZaDll_1_X_X", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe void* HubOpen(ref HUB_SPECS specs, Int32 specsSize, void* e);

        [DllImport("GalviZaDll_1_X_X", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe Int32 HubClose(void* hubId, void* e);

        [DllImport("GalviZaDll_1_X_X", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe Int32 HubGetVer(void* hubId, SByte[] buf, Int32 bufSize, void* e);

        [DllImport("GalviZaDll_1_X_X", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe Int32 HubGetData(void* hubId, out __rf_frame buf, Int32 bufSize, void* e);

        [DllImport("GalviZaDll_1_X_X", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe Int32 HubReadReg(void* hubId, UInt32 regAddr, void* e);

        [DllImport("GalviZaDll_1_X_X", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe Int32 HubWriteReg(void* hubId, UInt32 regAddr, UInt32 regVal, void* e);

        [DllImport("GalviZaDll_1_X_X", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe Int32 HubRssi(void* hubId, ref RAD_CHAN_SPECS chanSpecs, UInt32 nSampPowOf2, out RAD_RSSI rssi, Int32 rssiSize, void* e);

        [DllImport("GalviZaDll_1_X_X", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe Int32 HubCal(void* hubId, UInt32 cal, void* e);

        [DllImport("GalviZaDll_1_X_X", CallingConvention = CallingConvention.Cdecl)]
        static extern unsafe Int32 HubSetConfig(void* hubId, ref RAD_CONFIG config, Int32 configSize, void* e);

        #endregion /****  ADP imports ****/

        /// <summary>
        /// Laid out as a 10-byte header, a 254-byte payload and four trailing bytes, 268 bytes in
        /// all.
        /// </summary>
        public unsafe struct __data_frame
        {
            public __frame_hdr hdr;
            public fixed Byte data[galvizaConstants.DATA_PAYLOAD_LEN_MAX];
            public Byte bat_reading;
            public Byte rssi_reading;
            public Byte dcs_max_l;
            public Byte dcs_max_h;
        };

        public struct __ack_frame
        {
            public __frame_hdr hdr;  	
        };

        /// <summary>
        /// Ten one-byte fields, so the header takes 10 bytes in each frame view.
        /// </summary>
        public struct __frame_hdr	// same for all packets
        {
            public Byte type;
            public Byte hlen;
            public Byte seqnum;
            public Byte dest;
            public Byte src;
            public Byte net;
            public Byte flags;
            public Byte hcs1;
            public Byte hcs2;
            public Byte dlen;
        }	

        /// <summary>
        /// The payload copy into DataFrameData reads from the 257 raw bytes after the header.
        /// </summary>
        public unsafe struct __gen_frame
        {
            public __frame_hdr hdr;
            public fixed Byte bytes[257];
        }

        /// <summary>
        /// All three views start at offset 0 over the same memory. The union's size is that of the
        /// largest view, __data_frame (268 bytes), and this size is passed to HubGetData.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct __rf_frame
        {
            [FieldOffset(0)] public __gen_frame Gen_Frame;
            [FieldOffset(0)] public __ack_frame Ack_Frame;
            [FieldOffset(0)] public __data_frame Data_Frame;
        }	

        /// <summary>
        /// Stays all zeros until Crc16Ccitt fills it.
        /// </summary>
        private ushort[] table = new ushort[256];
        private UInt16 initialValue = 0;

        /// <summary>
        /// A null handle means not open. close resets each handle to null after releasing it.
        /// </summary>
        unsafe protected void* eiId = null;
        unsafe protected void* eiIdPoll = null;
        unsafe public void* hubId = null;

        /// <summary>
        /// EiInitSpecs fills this before it is passed to EiOpen.
        /// </summary>
        private struct EI_SPECS
        {
            public UInt32 magic;
        }

        private struct HUB_SPECS
        {
            private UInt32 magic;
        }

        public enum RAD_CALS : uint
        {
            RAD_ALL_SURF_CALS,
            RAD_ANT_CAL,
            RAD_LNA_CAL,
            RAD_VCO_FREQ_CALS,
        }

        /// <summary>
        /// Passed to HubRssi directly and to HubSetConfig as part of RAD_CONFIG.
        /// </summary>
        public struct RAD_CHAN_SPECS
        {
            public Byte synthChADiv;
            public Byte synthChMDiv;
            public Byte misc;
        }

        public struct RAD_CONFIG
        {
            public RAD_CHAN_SPECS chanSpecs;
        }

        public struct RAD_RSSI
        {
            public byte ave;
            public byte peak;
        }

        protected byte[] adpTrafficLoggingPathBytes = new byte[1024];
        /// <summary>
        /// band_min[i] and band_max[i] form a pair by index, giving 16 pairs. Neighbouring ranges
        /// overlap; for example, band 0 ends above where band 1 starts. The low-range tables hold
        /// two pairs in the same way.
        /// </summary>
        public Int32[] band_min = new Int32[]           {778400000, 789700000, 800300000, 812600000, 822900000, 836200000, 848400000, 862900000,
            860400000, 875800000, 888100000, 905300000, 919300000, 938350000, 934500000, 954500000};
        public Int32[] band_max = new Int32[]           {803000000, 815400000, 827050000, 840550000, 851900000, 866700000, 880200000, 896700000,
            893250000, 910700000, 924550000, 943900000, 959600000, 981300000, 977200000, 1000100000};
        public Int32[] low_range_band_min = new Int32[] {769800000, 780800000};
        public Int32[] low_range_band_max = new Int32[] {793600000, 805600000};
    }
}
