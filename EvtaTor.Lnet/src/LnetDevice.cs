/*
 * Drives a serial link at 1200 baud to a USB adapter found through WMI by its VID and PID. It
 * reads 21-byte frames that each carry eight 16-bit variables of one page, and writes single
 * variables with 10-byte frames that the device answers with G or N. Two threads share one set of
 * fields: the serial DataReceived handler assembles and checks frames, stores values and tracks
 * pages, while a 300 ms timer sends the 0x55 0x00 poll, counts silent ticks into disconnects and
 * escalating resets, and drives a bulk write followed by a verify. Open must run before anything
 * else and BulkWrite only queues work for the timer. Variable descriptions, enumerations and view
 * data are loaded from an OLE DB database, and events report connection, page, load, progress and
 * database errors.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.IO.Ports;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Timers;
using System.Xml;
using System.Management;
using System.Linq;


namespace EvtaTor.Lnet
{
    //lnetDevice is the class that communicates with the L-Net USB device. It opens and monitors the serial port for incomig data. It 
    //is used for reading and writing L-Net controllers with the L-Net USB device connected to the controller and to the PC, so PC
    //based software can read and write to USB-CTRL based controllers..
    public class LnetDevice
    {
        //public members
        public string databaseFile = "";
        /// <summary>
        /// One of 256 variable slots. presentValue is filled from received frames, and the other
        /// fields come from ImportControllerModelData, which resets them on every import.
        /// </summary>
        public struct lnetObject
        {
            /// <summary>
            /// Stored exactly as decoded from the frame. This class never applies multiplier or
            /// offset to it.
            /// </summary>
            public short presentValue;
            public string description;
            public bool isWriteable;
            public short multiplier;
            public short offset;
            public string units;
            public short loLimit;
            public short hiLimit;
            public short loAppend;
            public short hiAppend;
            public bool isEnumerated;
            /// <summary>
            /// Null unless the database has enum rows for this variable. When present, each item
            /// pairs a numeric value with its text.
            /// </summary>
            public enumItem[] enumItems;
            public short minVersion;
            /// <summary>
            /// Holds -32768 when the database row has no DefaultVal or the slot has no row at all.
            /// </summary>
            public short defaultVal;
            /// <summary>
            /// When set, newValuesVerify skips this variable if the new value equals defaultVal, so
            /// that value is written but not checked.
            /// </summary>
            public bool writeDefaultButDoNotVerify;
            /// <summary>
            /// True only for slots that received a database row in the most recent import.
            /// </summary>
            public bool active;

            
        }
        /// <summary>
        /// One Sequences row for a model, together with its SequenceVars child rows.
        /// ImportDataForCalibrateView fills it.
        /// </summary>
        public struct sequenceObject
        {
            public short seqID;
            public short controllerID;
            public short seqNumber;
            public string category;
            public string description;
            public string imagePath;
            public short minVersion;
            /// <summary>
            /// Stays null when the whole SequenceVars result is empty, and is set to null when this
            /// sequence has no matching child rows.
            /// </summary>
            public sequenceVar[] sequenceVars;
        }
        public struct sequenceVar
        {
            public short seqVarID;
            public short seqID;
            public short lnetVar;
            public short lnetVal;
        }
        /// <summary>
        /// One CalibrationRow row with its operators and, under each operator, its conditions, all
        /// loaded by ImportDataForCalibrateView.
        /// </summary>
        public struct calibrationRowObject
        {
            public short rowNumber;
            public short lnetVar;
            public bool visibleByDefault;
            public short minVersion;
            /// <summary>
            /// Null when this row has no operator rows, or when the operator table came back empty.
            /// </summary>
            public calibrationRowOperation[] operations;
        }
        public struct calibrationRowOperation
        {
            public string operation;
            public calibrationRowCondition[] conditions;
        }
        public struct calibrationRowCondition
        {
            public short lnetVar;
            public short lnetVal;
            /// <summary>
            /// Copied from the Equality column. This class only stores it and never evaluates
            /// conditions.
            /// </summary>
            public bool equality;
        }
        /// <summary>
        /// One Overrides row with its OverrideAction and OverrideOperator children. Each operator
        /// carries its own OverrideCondition rows.
        /// </summary>
        public struct overridesObject
        {
            public short minVersion;
            /// <summary>
            /// Set to false on import and not changed anywhere in this class.
            /// </summary>
            public bool applied;
            public overrideAction[] actions;
            public overrideOperation[] operations;
        }
        public struct overrideAction
        {
            public short lnetVar;
            public string field;
            public string fieldVal;
        }
        public struct overrideOperation
        {
            public string operation;
            public overrideCondition[] conditions;
        }
        public struct overrideCondition
        {
            public short lnetVar;
            public short lnetVal;
            public bool equality;
        }
        /// <summary>
        /// One PgmBalance row and its PgmBalanceCond children, filled by ImportDataForBalanceView.
        /// </summary>
        public struct pgmBalanceObject
        {
            public short balanceRowID;
            public short controllerID;
            public short rowNumber;
            public short lnetVar;
            public pgmBalanceCondition[] pgmBalanceConditions;
        }
        public struct pgmBalanceCondition
        {
            public short conditionID;
            public short balanceRowID;
            public short condVar;
            public short condVal;
        }

        //Event Handlers
        public event LnetEventHandler PageChanged;
        /// <summary>
        /// Each handler is called on its own thread when its target requires it, using BeginInvoke,
        /// so the serial and timer threads never call UI objects directly. The page number is
        /// passed as text.
        /// </summary>
        void SendPageChanged(byte currentLnetPage)
        {
            // A new args object is built for every call, and its eventDetails carries the page
            // number in decimal text, for example "3".
            LnetEventArgs e = new LnetEventArgs();
            e.eventDetails = currentLnetPage.ToString();
            if (PageChanged != null)
            {
                // Handlers are walked one at a time so that each one can be dispatched on its own
                // target's thread. BeginInvoke returns at once, so the serial thread does not wait
                // for a UI handler to finish.
                foreach (LnetEventHandler handler in PageChanged.GetInvocationList())
                {
                    ISynchronizeInvoke syncInvoke = handler.Target as ISynchronizeInvoke;
                    if ((syncInvoke != null) && syncInvoke.InvokeRequired)
                        syncInvoke.BeginInvoke(handler, new object[] { this, e });
                    else
                        handler(this, e);
                }
            }
        }

        /// <summary>
        /// Raised once for each complete pass through all pages after a reset, after the variable
        /// descriptions have been imported.
        /// </summary>
        public event LnetEventHandler FullyLoaded;
        void SendFullyLoaded()
        {
            // Same dispatch pattern as SendPageChanged, but eventDetails stays unset.
            LnetEventArgs e = new LnetEventArgs();
            if (FullyLoaded != null)
            {
                foreach (LnetEventHandler handler in FullyLoaded.GetInvocationList())
                {
                    ISynchronizeInvoke syncInvoke = handler.Target as ISynchronizeInvoke;
                    if ((syncInvoke != null) && syncInvoke.InvokeRequired)
                        syncInvoke.BeginInvoke(handler, new object[] { this, e });
                    else
                        handler(this, e);
                }
            }
        }

        /// <summary>
        /// Raised when the first accepted frame arrives while the link is marked disconnected.
        /// </summary>
        public event LnetEventHandler Connected;
        void SendConnected()
        {
            LnetEventArgs e = new LnetEventArgs();
            if (Connected != null)
            {
                foreach (LnetEventHandler handler in Connected.GetInvocationList())
                {
                    ISynchronizeInvoke syncInvoke = handler.Target as ISynchronizeInvoke;
                    if ((syncInvoke != null) && syncInvoke.InvokeRequired)
                        syncInvoke.BeginInvoke(handler, new object[] { this, e });
                    else
                        handler(this, e);
                }
            }
        }

        /// <summary>
        /// Raised by every disconnect path in the timer, by the warm and cold resets, and when a
        /// poll write throws while the link was up.
        /// </summary>
        public event LnetEventHandler Disconnected;
        void SendDisconnected()
        {
            LnetEventArgs e = new LnetEventArgs();
            if (Disconnected != null)
            {
                foreach (LnetEventHandler handler in Disconnected.GetInvocationList())
                {
                    ISynchronizeInvoke syncInvoke = handler.Target as ISynchronizeInvoke;
                    if ((syncInvoke != null) && syncInvoke.InvokeRequired)
                        syncInvoke.BeginInvoke(handler, new object[] { this, e });
                    else
                        handler(this, e);
                }
            }
        }

        /// <summary>
        /// Raised when variable 5 on page 0 reports a model number that differs from the one held
        /// in lnetControllerModel.
        /// </summary>
        public event LnetEventHandler ControllerChanged;
        void SendControllerChanged()
        {
            LnetEventArgs e = new LnetEventArgs();
            if (ControllerChanged != null)
            {
                foreach (LnetEventHandler handler in ControllerChanged.GetInvocationList())
                {
                    ISynchronizeInvoke syncInvoke = handler.Target as ISynchronizeInvoke;
                    if ((syncInvoke != null) && syncInvoke.InvokeRequired)
                        syncInvoke.BeginInvoke(handler, new object[] { this, e });
                    else
                        handler(this, e);
                }
            }
        }

        /// <summary>
        /// Subscribers read BulkWriteProgress and BulkWriteResult because the args object carries
        /// no values.
        /// </summary>
        public event LnetEventHandler BulkWriteProgressChanged;
        void SendBulkWriteProgressChanged()
        {
            LnetEventArgs e = new LnetEventArgs();
            if (BulkWriteProgressChanged != null)
            {
                foreach (LnetEventHandler handler in BulkWriteProgressChanged.GetInvocationList())
                {
                    ISynchronizeInvoke syncInvoke = handler.Target as ISynchronizeInvoke;
                    if ((syncInvoke != null) && syncInvoke.InvokeRequired)
                        syncInvoke.BeginInvoke(handler, new object[] { this, e });
                    else
                        handler(this, e);
                }
            }
        }

        /// <summary>
        /// Raised when a database connection cannot be opened or a query throws OleDbException. The
        /// import that failed then leaves its data unchanged or only partly filled.
        /// </summary>
        public event LnetEventHandler DatabaseError;
        void SendDatabaseError()
        {
            LnetEventArgs e = new LnetEventArgs();
            if (DatabaseError != null)
            {
                foreach (LnetEventHandler handler in DatabaseError.GetInvocationList())
                {
                    ISynchronizeInvoke syncInvoke = handler.Target as ISynchronizeInvoke;
                    if ((syncInvoke != null) && syncInvoke.InvokeRequired)
                        syncInvoke.BeginInvoke(handler, new object[] { this, e });
                    else
                        handler(this, e);
                }
            }
        }
        /// <summary>
        /// The setter writes straight to the port, but Open overwrites PortName with the scanned
        /// port before opening.
        /// </summary>
        public string PortName { get { return lnetPort.PortName; } set { lnetPort.PortName = value; } }
        /// <summary>
        /// The page number taken from byte 3 of the last accepted frame.
        /// </summary>
        public byte CurrentPage { get { return currentReadPage; } }
        /// <summary>
        /// Starts at 1, grows to the highest page seen, and can shrink when page 0 follows a lower
        /// page.
        /// </summary>
        public byte TotalPages { get { return maxReadPage; } }
        /// <summary>
        /// ScanForLinker compares these as exact strings, so case and the 4-character width must
        /// match the text that WMI reports.
        /// </summary>
        public string VID { get { return deviceVID; } set { deviceVID = value; } }
        public string PID { get { return devicePID; } set { devicePID = value; } }
        /// <summary>
        /// Starts false because disconnectedFlag starts true. It turns true with the first accepted
        /// frame and false again on any disconnect path.
        /// </summary>
        public bool IsConnected { get { if (disconnectedFlag == false) return true; else return false; } }
        public int ControllerModel { get { return lnetControllerModel; } }
        public bool IsFullyLoaded { get { return fullyLoaded; } }
        /// <summary>
        /// Reports only whether the port is open, not whether frames are arriving.
        /// </summary>
        public bool USBConnected { get { if (lnetPort.IsOpen == true) return true; return false; } }
        /// <summary>
        /// When true, newValuesWrite sends every writeable variable that has a value, even when it
        /// equals the present value.
        /// </summary>
        public bool PoundPending { get { return poundPending; } set { poundPending = value; } }
        /// <summary>
        /// Maps lnetControllerModel to a display name. Numbers not listed, including 0 before any
        /// model is read, give "Unknown".
        /// </summary>
        public string ControllerName
        {
            get 
            {
                switch (lnetControllerModel)
                {
                    case 1:
                        return "PIC";
                    case 2:
                        return "Prodigy";
                    case 3:
                        return "UMCB";
                    case 4:
                        return "UMC3";
                    case 5:
                        return "Pressure Controller";
                    case 6:
                        return "LGB";
                    case 7:
                        return "PRTU";
                    case 8:
                        return "PAC";
                    case 9:
                        return "LM";
                    case 10:
                        return "PMI";
                    case 11:
                        return "PIC2";
                    case 13:
                        return "PIC SD";
                    case 17:
                        return "PNV";

                    default:
                        return "Unknown";
                }
            }
        }
        /// <summary>
        /// lnetObject is a struct, so this returns a copy, and changing the returned value does not
        /// change the stored slot.
        /// </summary>
        public lnetObject this[int objectIndex]
        {
            get { return lnetObjectArray[objectIndex]; }
        }
        public byte BulkWriteProgress
        {
            get { return writeProgress; }
        }
        public byte BulkWriteResult
        {
            get { return writePF; }
        }
        public bool DebugMode
        {
            get { return debugging; }
            set { debugging = value; }
        }
        /// <summary>
        /// Null until ImportDataForCalibrateView runs. The caller receives the live array, which is
        /// replaced on the next import.
        /// </summary>
        public sequenceObject[] sequenceObjects
        {
            get { return sequenceObjectArray; }
        }
        public calibrationRowObject[] calibrationRows
        {
            get { return calibrationRowObjectArray; }
        }
        /// <summary>
        /// Null until ImportDataForBalanceView runs.
        /// </summary>
        public pgmBalanceObject[] pgmBalanceObjects
        {
            get { return pgmBalanceObjectArray; }
        }
        public overridesObject[] overridesObjects
        {
            get { return overridesObjectArray; }
        }
        /// <summary>
        /// Returns the live array itself, so unlike the indexer, element changes made through it
        /// stick.
        /// </summary>
        public lnetObject[] LnetObjectArray
        {
            get { return lnetObjectArray; }
        }
        /// <summary>
        /// Only the array bounds are checked, so an index outside 0 to 255 throws
        /// IndexOutOfRangeException. The next model import overwrites the flag from the database.
        /// </summary>
        public void setVariableEnumeration(int variable, bool state) { lnetObjectArray[variable].isEnumerated = state; }

        private sequenceObject[] sequenceObjectArray;
        private calibrationRowObject[] calibrationRowObjectArray;
        private pgmBalanceObject[] pgmBalanceObjectArray;
        private overridesObject[] overridesObjectArray;

        //Private fields
        private lnetObject[] lnetObjectArray = new lnetObject[256];
        /// <summary>
        /// A single port object serves the whole life of the device. Open and Close act on it, and
        /// the timer disposes it when a poll write throws.
        /// </summary>
        private SerialPort lnetPort = new SerialPort();
        /// <summary>
        /// System.Timers.Timer raises Elapsed on thread-pool threads, so the tick code runs
        /// alongside the serial handler and both touch the same fields.
        /// </summary>
        private System.Timers.Timer lnetCommsTimer = new System.Timers.Timer();
        /// <summary>
        /// Target values for a bulk write, one per variable. -32768 marks an entry to leave alone,
        /// and newValuesVerify compares against the same array.
        /// </summary>
        private short[] newValues = new short[256];
        /// <summary>
        /// 0 to 100: about 0 to 49 while sending, 50 to 90 while waiting to verify, and 100 when
        /// the write ends in any way.
        /// </summary>
        private byte writeProgress;
        /// <summary>
        /// Counts timer ticks during verify on which the last page seen was 0.
        /// </summary>
        private byte trainPassed;
        /// <summary>
        /// Cleared by BulkWrite and increased once for each verify pass that finds a mismatch.
        /// </summary>
        private byte retryCount;
        private bool retryFlag;
        /// <summary>
        /// Next variable newValuesWrite will consider. A value of 256 means every variable has been
        /// handled and verify can start.
        /// </summary>
        private int wIndex;
        /// <summary>
        /// Write result codes: 0 pass, 1 no device or unfinished, 2 refused after retries, 3 reply
        /// timeout.
        /// </summary>
        private byte writePF = 1;                         //PASSFAIL         0=pass, 1=nodevice, 2=failed
        /// <summary>
        /// Only indices 0 to 20 are filled, because rxPosition is reset as soon as it reaches 21.
        /// </summary>
        private byte[] lnetIncomingRaw = new byte[22];
        /// <summary>
        /// Write position in lnetIncomingRaw. It is reset after every frame, by Flush, on frame
        /// realignment, and before each poll while disconnected.
        /// </summary>
        private byte rxPosition;
        private string deviceVID = "04D8";
        private string devicePID = "F967";
        private bool debugging;
        private bool debugout;
        private byte dropPackets = 0;
        /// <summary>
        /// One-byte read buffer. Its old content becomes prevByte before each read.
        /// </summary>
        private byte[] rxTemp;
        private byte prevByte;
        private int lnetControllerModel;
        private byte maxReadPage = 1;
        private byte currentReadPage;
        private byte previousReadPage;
        private bool fullyLoaded;
        /// <summary>
        /// 0xff means no start page has been chosen yet. A page number of 255 would be mistaken for
        /// this marker.
        /// </summary>
        private byte fullyLoadedStartPage = 0xff;
        /// <summary>
        /// The tick code clears this every tick it does not disconnect, and the first accepted
        /// frame after a tick sets it back to 1.
        /// </summary>
        private byte connectedFlag;
        /// <summary>
        /// Counts ticks since a tick that saw an accepted frame. A good frame resets it when
        /// connectedFlag was 0, as it is after every tick.
        /// </summary>
        private byte disconnectCount;
        /// <summary>
        /// Counts silent ticks while disconnected and is cleared only when the poll is sent.
        /// </summary>
        private byte startU_count;
        private byte lnetBadCheckSumCount;
        private byte lnet300msTicks;
        private bool dataFlag;
        /// <summary>
        /// rxPosition as it was at the end of the previous tick. An equal value now means no bytes
        /// arrived in between.
        /// </summary>
        private byte prevRxindex;
        private byte quietCount;
        /// <summary>
        /// Gates whether accepted frames update data. It is set only after a poll write succeeds
        /// and cleared on bad checksums and on disconnect.
        /// </summary>
        private bool allowRX;
        /// <summary>
        /// Set by the serial handler to ask the next tick to send another poll while the link is
        /// up.
        /// </summary>
        private bool pacInSendU;
        private bool calibVerify;
        /// <summary>
        /// Set after every completed 21-byte frame, good or bad, and cleared before polls. The
        /// short spins in BulkWrite and the retry path wait on it.
        /// </summary>
        private bool rxDone;
        /// <summary>
        /// True while a bulk write is sending. While it is set, the connected branch of the tick
        /// sends no polls.
        /// </summary>
        private bool writeChanges;
        private byte calibStuck;
        /// <summary>
        /// True when no write is waiting for its reply. newValuesWrite sends only while it holds.
        /// </summary>
        private bool TXgood = true;
        /// <summary>
        /// Holds the last write frame, so an N reply can resend exactly the same bytes.
        /// </summary>
        private byte[] writeString = new byte[10];
        private bool poundPending = false;
        private bool writePending = false;
        private byte reTx;
        /// <summary>
        /// Increased on every tick and reset by Write and by an N reply. It is checked only inside
        /// the serial handler, so the timeout fires when a byte arrives.
        /// </summary>
        private byte waitG;
        /// <summary>
        /// Counts disconnects since the last cold reset. The values 5 and 10 trigger the warm and
        /// cold resets at the end of each tick.
        /// </summary>
        private byte disconReset;
        /// <summary>
        /// Set by RebootStackWarm or by the fifth disconnect, and acted on by the next tick.
        /// </summary>
        private bool resetStack;
        private bool fullreset;
        private int testCounter; //for debug only 
        /// <summary>
        /// Counts connected ticks spent in verify, as the safety limit in the tick code uses.
        /// </summary>
        private int verifyMainStuck;
        /// <summary>
        /// Debug logs are appended to disconlog.csv in this folder, and this class does not create
        /// the folder.
        /// </summary>
        private string logDataDir = @Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\EvtaTor\\Linkersoft2";
        /// <summary>
        /// Starts true, so the first tick after Open goes straight to the poll branch.
        /// </summary>
        private bool disconnectedFlag = true;

        //Constructor
        public LnetDevice(string _databaseFile)
        {
            // Every import and GetDBVersion builds a new connection string from this path on each
            // call.
            databaseFile = _databaseFile;
            // The link runs at 1200 baud. The 300 ms timer interval sets every tick-based timeout
            // in this class.
            lnetPort.BaudRate = 1200;
            // DataReceived is raised on a thread owned by the serial port, not on the caller's
            // thread.
            lnetPort.DataReceived += new SerialDataReceivedEventHandler(lnetPort_DataReceived);
            lnetCommsTimer.Interval = 300; //was 96 then 150 now 300
            lnetCommsTimer.Elapsed += new System.Timers.ElapsedEventHandler(lnetCommsTimer_Elapsed);
            // A one-byte buffer, because the receive handler reads and examines bytes one at a
            // time.
            rxTemp = new byte[1];
        }

        //Private methods
        private void lnetCommsTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The two-byte poll that asks the device to send frames.
            byte[] sendU = new byte[2]{ 0x55, 0x00 };
            byte k;
            int offseter = 0;
            // Counts ticks for the reply timeout in the serial handler. Write and N replies reset
            // it.
            waitG++;
            // Safety limit so that verify mode cannot hold forever; it reports success after
            // 250000 connected ticks. The counter resets whenever verify is off or the link is
            // down.
            if ((calibVerify == true) && (connectedFlag == 1))
            {
                verifyMainStuck++;
                if(verifyMainStuck > 250000)
                {
                    calibVerify = false;
                    writePF = 0;
                    writeProgress = 100;
                    SendBulkWriteProgressChanged();
                }
            }
            else
            {
                verifyMainStuck = 0;
            }
            // A disconnect is declared only after 4 ticks without a good frame, and never while a
            // write reply is pending.
            if ((connectedFlag == 0) && (disconnectCount >= 4) && (writePending == false))
            {
                if (disconnectedFlag == false)
                {
                    if ((calibVerify == false) || (writePending == false))
                    {
                        // Every disconnect path runs the same resets: data is refused, load
                        // tracking restarts and the next two good frames will be dropped.
                        allowRX = false;
                        SendDisconnected();
                        fullyLoaded = false;
                        // With the start marker cleared, the next accepted frame becomes the new
                        // start page, so FullyLoaded fires again after another full pass.
                        fullyLoadedStartPage = 0xff;
                        dropPackets = 0;
                        disconnectedFlag = true;
                        disconReset++;
                        Console.WriteLine("SendDisconnected:1");
                        if (debugging)
                        {
                            // Debug only: appends the raw frame buffer, rxPosition and the last
                            // byte to the log.
                            using (StreamWriter sw = new StreamWriter(logDataDir + @"\disconlog.csv", true))
                            {
                                sw.WriteLine("" + DateTime.Now + " SendDisconnected:1");////////////////////////////////////////////////////DEBUG
                                sw.WriteLine("values1 : {000} : {1:000} : {2:000} : {3:000} : {4:000} : {5:000}", lnetIncomingRaw[0], lnetIncomingRaw[1], lnetIncomingRaw[2], lnetIncomingRaw[3], lnetIncomingRaw[4], lnetIncomingRaw[5]);////////DEBUG
                                sw.WriteLine("values2 : {000} : {1:000} : {2:000} : {3:000} : {4:000} : {5:000}", lnetIncomingRaw[6], lnetIncomingRaw[7], lnetIncomingRaw[8], lnetIncomingRaw[9], lnetIncomingRaw[10], lnetIncomingRaw[11]);////////DEBUG
                                sw.WriteLine("values3 : {000} : {1:000} : {2:000} : {3:000} : {4:000} : {5:000}", lnetIncomingRaw[12], lnetIncomingRaw[13], lnetIncomingRaw[14], lnetIncomingRaw[15], lnetIncomingRaw[16], lnetIncomingRaw[17]);////////DEBUG
                                sw.WriteLine("values4 : {000} : {1:000} : {2:000} : current rx={3:000} : prevbyte={4:000}", lnetIncomingRaw[18], lnetIncomingRaw[19], lnetIncomingRaw[20], rxPosition, prevByte);////////DEBUG
                                sw.WriteLine("");
                                sw.WriteLine("");
                            }
                        }
                    }
                }
                // calibStuck counts how often this branch runs during verify. The branch repeats
                // every fifth silent tick, so the sixth entry, which ends verify, comes 25 ticks,
                // or 7.5 s, after the first.
                if (calibVerify == true)
                {
                    calibStuck++;
                }
                else
                {
                    calibStuck = 0;
                }
                if (calibStuck > 5)
                {
                    calibVerify = false;
                }
                // Resetting here makes the tick code count 1 to 4 again before this branch can run
                // next.
                disconnectCount = 0;
            }
            else
            {
                // Every tick that does not disconnect counts toward the 4-tick limit, and a good
                // frame arriving before the next tick clears it.
                disconnectCount++;
                connectedFlag = 0;
                if (debugout == true)
                {
                    Console.WriteLine("disconnectCount:{000}:{1:000}:{2:000}", disconnectCount, writePending, calibVerify);
                }
                // A pending write with no reply for 4 ticks is dropped. TXgood stays false, so
                // newValuesWrite stalls until the link recovers.
                if ((disconnectCount >= 4) && (writePending == true))
                {
                    writePending = false;
                    TXgood = false;
                }
            }
            // While disconnected, the poll is resent either after 8 quiet ticks, or after data
            // arrived and then stopped for one tick. Buffers are cleared first so that the next
            // frame starts aligned.
            if (disconnectedFlag == true)
            {
                // Both counters compare rxPosition with the value saved at the end of the last
                // tick to see whether any bytes came in.
                if (prevRxindex == rxPosition)
                {
                    startU_count++;
                }
                // dataFlag latches once any byte has arrived and stays set until the poll is sent
                // or a frame is accepted.
                if (prevRxindex != rxPosition)
                {
                    dataFlag = true;
                }
                if (dataFlag == true && prevRxindex == rxPosition)
                {
                    quietCount++;
                }
                // For example, bytes arrive during tick n and none during tick n+1, so quietCount
                // reaches 1 and the poll goes out on tick n+1. With no bytes at all it goes out
                // once startU_count reaches 8.
                if (startU_count > 7 || quietCount >= 1)
                {
                    // Turning the timer off and on restarts its 300 ms interval, so the next tick
                    // is timed from this poll.
                    lnetCommsTimer.Enabled = false;
                    startU_count = 0;
                    lnetPort.DiscardInBuffer();
                    // Cleared together with the input buffer, so no partial frame from before the
                    // poll carries over.
                    rxPosition = 0;
                    lnetPort.DiscardOutBuffer();
                    lnetCommsTimer.Enabled = true;
                    // Adds a busy-wait delay that grows with the number of recent disconnects, 0
                    // to 4 loops, to stagger the poll timing on each retry.
                    for (k = 0; k < (disconReset % 5); k++)
                    {
                        offsetms();
                    }
                    Console.WriteLine("Sending U...");
                    dataFlag = false;
                    quietCount = 0;
                    // Clearing both write and verify here means a half-done bulk write is dropped
                    // and BulkWrite will accept a new request after reconnect.
                    calibVerify = false;
                    rxDone = false;
                    writeChanges = false;
                    allowRX = false;
                    pacInSendU = false;
                    // Any write in progress is abandoned on reconnect, so the result returns to
                    // "no device" and progress to 0.
                    writePF = 1;
                    if (writeProgress != 0)
                    {
                        writeProgress = 0;
                        SendBulkWriteProgressChanged();
                    }
                    try
                    {
                        // allowRX is set only when the write succeeds, so frames are accepted only
                        // after a poll has actually gone out.
                        lnetPort.Write(sendU, 0, 2);
                        allowRX = true;
                    }
                    catch
                    {
                        // A failed poll write stops the timer, so all polling ends, and only a
                        // later Open starts it again.
                        lnetCommsTimer.Stop();
                        try
                        {
                            lnetPort.DiscardInBuffer();
                            lnetPort.DiscardOutBuffer();
                            lnetPort.Dispose();
                        }
                        catch
                        {
                        }
                        // The Disconnected event fires only when the link was up. A failure while
                        // already disconnected only stops the timer and drops the port.
                        if (disconnectedFlag == false)
                        {
                            allowRX = false;
                            SendDisconnected();
                            fullyLoaded = false;
                            fullyLoadedStartPage = 0xff;
                            dropPackets = 0;
                            disconnectedFlag = true;
                            disconReset++;
                            Console.WriteLine("" + DateTime.Now + " SendDisconnected:2");
                            if (debugging)
                            {
                                using (StreamWriter sw = new StreamWriter(logDataDir + @"\disconlog.csv", true))
                                {
                                    sw.WriteLine("SendDisconnected:2");////////////////////////////////////////////////////DEBUG
                                    sw.WriteLine("values1 : {000} : {1:000} : {2:000} : {3:000} : {4:000} : {5:000}", lnetIncomingRaw[0], lnetIncomingRaw[1], lnetIncomingRaw[2], lnetIncomingRaw[3], lnetIncomingRaw[4], lnetIncomingRaw[5]);////////DEBUG
                                    sw.WriteLine("values2 : {000} : {1:000} : {2:000} : {3:000} : {4:000} : {5:000}", lnetIncomingRaw[6], lnetIncomingRaw[7], lnetIncomingRaw[8], lnetIncomingRaw[9], lnetIncomingRaw[10], lnetIncomingRaw[11]);////////DEBUG
                                    sw.WriteLine("values3 : {000} : {1:000} : {2:000} : {3:000} : {4:000}", lnetIncomingRaw[12], lnetIncomingRaw[13], lnetIncomingRaw[14], lnetIncomingRaw[15], lnetIncomingRaw[16]);////////DEBUG
                                    sw.WriteLine("values4 : {000} : {1:000} : {2:000} : {3:000}", lnetIncomingRaw[17], lnetIncomingRaw[18], lnetIncomingRaw[19], lnetIncomingRaw[20]);////////DEBUG
                                    sw.WriteLine("");
                                    sw.WriteLine("");
                                }
                            }
                        }
                    }
                }
            }
            else if ((pacInSendU == true) && (writeChanges == false))
            {
                if (debugout == true)
                {
                    Console.WriteLine("blah:1");
                }
                try
                {
                    // Same delay as in the disconnected branch, so the poll timing also varies
                    // with recent disconnects here.
                    for (k = 0; k < (disconReset % 5); k++)
                    {
                        offsetms();
                    }
                    pacInSendU = false;
                    rxDone = false;
                    lnetPort.Write(sendU, 0, 2);
                    allowRX = true;
                    // Gives the new poll a full 4 ticks to get an answer before a disconnect can
                    // be declared.
                    disconnectCount = 0;
                }
                catch
                {
                    lnetCommsTimer.Stop();
                    try
                    {
                        lnetPort.DiscardInBuffer();
                        lnetPort.DiscardOutBuffer();
                        lnetPort.Dispose();
                    }
                    catch
                    {
                    }
                    if (disconnectedFlag == false)
                    {
                        allowRX = false;
                        SendDisconnected();
                        fullyLoaded = false;
                        fullyLoadedStartPage = 0xff;
                        dropPackets = 0;
                        disconnectedFlag = true;
                        disconReset++;
                        Console.WriteLine("SendDisconnected:3");
                        if (debugging)
                        {
                            using (StreamWriter sw = new StreamWriter(logDataDir + @"\disconlog.csv", true))
                            {
                                sw.WriteLine("" + DateTime.Now + " SendDisconnected:3");////////////////////////////////////////////////////DEBUG
                                sw.WriteLine("values1 : {000} : {1:000} : {2:000} : {3:000} : {4:000} : {5:000}", lnetIncomingRaw[0], lnetIncomingRaw[1], lnetIncomingRaw[2], lnetIncomingRaw[3], lnetIncomingRaw[4], lnetIncomingRaw[5]);////////DEBUG
                                sw.WriteLine("values2 : {000} : {1:000} : {2:000} : {3:000} : {4:000} : {5:000}", lnetIncomingRaw[6], lnetIncomingRaw[7], lnetIncomingRaw[8], lnetIncomingRaw[9], lnetIncomingRaw[10], lnetIncomingRaw[11]);////////DEBUG
                                sw.WriteLine("values3 : {000} : {1:000} : {2:000} : {3:000} : {4:000}", lnetIncomingRaw[12], lnetIncomingRaw[13], lnetIncomingRaw[14], lnetIncomingRaw[15], lnetIncomingRaw[16]);////////DEBUG
                                sw.WriteLine("values4 : {000} : {1:000} : {2:000} : {3:000}", lnetIncomingRaw[17], lnetIncomingRaw[18], lnetIncomingRaw[19], lnetIncomingRaw[20]);////////DEBUG
                                sw.WriteLine("");
                                sw.WriteLine("");
                            }
                        }
                    }
                }
            }

            // Order matters here: when newValuesWrite finishes, it sets calibVerify, so the verify
            // step below runs on the same tick.
            if (writeChanges == true)
            {
                newValuesWrite();
            }
            if (calibVerify == true)
            {
                newValuesVerify();
            }
            // lnet300msTicks counts to 4, so the checksum window covers 4 ticks.
            lnet300msTicks++;
            if (lnet300msTicks > 3)
            {
                lnet300msTicks = 0;
                if (lnetBadCheckSumCount >= 2)
                {
                    allowRX = false;
                    SendDisconnected();
                    fullyLoaded = false;
                    fullyLoadedStartPage = 0xff;
                    dropPackets = 0;
                    disconnectedFlag = true;
                    disconReset++;
                    Console.WriteLine("SendDisconnected:4");
                    if (debugging)
                    {
                        using (StreamWriter sw = new StreamWriter(logDataDir + @"\disconlog.csv", true))
                        {
                            sw.WriteLine("" + DateTime.Now + " SendDisconnected:4");////////////////////////////////////////////////////DEBUG
                            sw.WriteLine("values1 : {000} : {1:000} : {2:000} : {3:000} : {4:000} : {5:000}", lnetIncomingRaw[0], lnetIncomingRaw[1], lnetIncomingRaw[2], lnetIncomingRaw[3], lnetIncomingRaw[4], lnetIncomingRaw[5]);////////DEBUG
                            sw.WriteLine("values2 : {000} : {1:000} : {2:000} : {3:000} : {4:000} : {5:000}", lnetIncomingRaw[6], lnetIncomingRaw[7], lnetIncomingRaw[8], lnetIncomingRaw[9], lnetIncomingRaw[10], lnetIncomingRaw[11]);////////DEBUG
                            sw.WriteLine("values3 : {000} : {1:000} : {2:000} : {3:000} : {4:000}", lnetIncomingRaw[12], lnetIncomingRaw[13], lnetIncomingRaw[14], lnetIncomingRaw[15], lnetIncomingRaw[16]);////////DEBUG
                            sw.WriteLine("values4 : {000} : {1:000} : {2:000} : {3:000}", lnetIncomingRaw[17], lnetIncomingRaw[18], lnetIncomingRaw[19], lnetIncomingRaw[20]);////////DEBUG
                            sw.WriteLine("");
                            sw.WriteLine("");
                        }
                    }
                }
                // The count is cleared at the end of every window, so bad frames spread over
                // separate windows never add up.
                lnetBadCheckSumCount = 0;
            }
            // Saved last, so the next tick can tell whether any bytes arrived since this one.
            prevRxindex = rxPosition;
            if (resetStack == true)
            {
                Console.WriteLine("__________________TIME TO RESET ____________________");
                if (debugging)
                {
                    using (StreamWriter sw = new StreamWriter(logDataDir + @"\disconlog.csv", true))
                    {
                        sw.WriteLine("" + DateTime.Now + "__________________TIME TO RESET ____________________");////////////////////////////////////////////////////DEBUG
                        sw.WriteLine("values1 : {000} : {1:000} : {2:000} : {3:000} : {4:000} : {5:000}", lnetIncomingRaw[0], lnetIncomingRaw[1], lnetIncomingRaw[2], lnetIncomingRaw[3], lnetIncomingRaw[4], lnetIncomingRaw[5]);////////DEBUG
                        sw.WriteLine("values2 : {000} : {1:000} : {2:000} : {3:000} : {4:000} : {5:000}", lnetIncomingRaw[6], lnetIncomingRaw[7], lnetIncomingRaw[8], lnetIncomingRaw[9], lnetIncomingRaw[10], lnetIncomingRaw[11]);////////DEBUG
                        sw.WriteLine("values3 : {000} : {1:000} : {2:000} : {3:000} : {4:000}", lnetIncomingRaw[12], lnetIncomingRaw[13], lnetIncomingRaw[14], lnetIncomingRaw[15], lnetIncomingRaw[16]);////////DEBUG
                        sw.WriteLine("values4 : {000} : {1:000} : {2:000} : {3:000}", lnetIncomingRaw[17], lnetIncomingRaw[18], lnetIncomingRaw[19], lnetIncomingRaw[20]);////////DEBUG
                        sw.WriteLine("");
                        sw.WriteLine("");
                    }
                }
                // The warm reset keeps the port open and the timer running, so the disconnected
                // branch sends a fresh poll on the following ticks.
                resetStack = false;
                allowRX = false;
                SendDisconnected();
                // Moving the count from 5 to 6 stops the check at the end of the tick from setting
                // resetStack again.
                disconReset++;
                dropPackets = 0;
                fullyLoaded = false;
                fullyLoadedStartPage = 0xff;
                disconnectedFlag = true;
                lnetPort.DiscardInBuffer();
                lnetPort.DiscardOutBuffer();
            }
            if (fullreset == true)
            {
                Console.WriteLine("__________________TIME TO REBOOT ____________________");
                if (debugging)
                {
                    using (StreamWriter sw = new StreamWriter(logDataDir + @"\disconlog.csv", true))
                    {
                        sw.WriteLine("" + DateTime.Now + "__________________TIME TO REBOOT ____________________");////////////////////////////////////////////////////DEBUG
                        sw.WriteLine("values1 : {000} : {1:000} : {2:000} : {3:000} : {4:000} : {5:000}", lnetIncomingRaw[0], lnetIncomingRaw[1], lnetIncomingRaw[2], lnetIncomingRaw[3], lnetIncomingRaw[4], lnetIncomingRaw[5]);////////DEBUG
                        sw.WriteLine("values2 : {000} : {1:000} : {2:000} : {3:000} : {4:000} : {5:000}", lnetIncomingRaw[6], lnetIncomingRaw[7], lnetIncomingRaw[8], lnetIncomingRaw[9], lnetIncomingRaw[10], lnetIncomingRaw[11]);////////DEBUG
                        sw.WriteLine("values3 : {000} : {1:000} : {2:000} : {3:000} : {4:000}", lnetIncomingRaw[12], lnetIncomingRaw[13], lnetIncomingRaw[14], lnetIncomingRaw[15], lnetIncomingRaw[16]);////////DEBUG
                        sw.WriteLine("values4 : {000} : {1:000} : {2:000} : {3:000}", lnetIncomingRaw[17], lnetIncomingRaw[18], lnetIncomingRaw[19], lnetIncomingRaw[20]);////////DEBUG
                        sw.WriteLine("");
                        sw.WriteLine("");
                    }
                }
                fullreset = false;
                // Close stops the timer and Open restarts it. Open rescans for the adapter and
                // throws when none is found, and then the rest of this block is skipped.
                Close();
                // Empty counting loops that give the port a very short pause between close, open
                // and the resets.
                for (offseter = 0; offseter < 1000; offseter++) { }
                Open();
                testCounter = 0;/////////DEBUG
                for (offseter = 0; offseter < 1000; offseter++) { }
                SendDisconnected();
                disconnectedFlag = true;
                allowRX = false;
                fullyLoaded = false;
                fullyLoadedStartPage = 0xff;
                dropPackets = 0;
                lnetPort.DiscardInBuffer();
                lnetPort.DiscardOutBuffer();
                disconReset = 0;

            }
            testCounter++;//////////////////////////DEBUG
            // The fifth recorded disconnect triggers a warm reset of the stack on the next tick.
            // The tenth triggers a full port close and reopen, and the count then starts over.
            if (disconReset == 10)
            {
                fullreset = true;
                disconReset = 0;
            }
            if (disconReset == 5)
            {
                resetStack = true;
            }
        }

        /// <summary>
        /// Reads one byte at a time until the driver buffer is empty, so a frame can be assembled
        /// over several events. The partial frame lives in lnetIncomingRaw and rxPosition between
        /// calls.
        /// </summary>
        private void lnetPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            while (lnetPort.BytesToRead != 0)
            {
                // The previous byte is kept for the FE FB realignment check and for spotting a G
                // or N reply.
                prevByte = rxTemp[0];
                lnetPort.Read(rxTemp, 0, 1);
                if (debugout == true)
                {
                    Console.WriteLine("byte {000}:{1:000}", rxTemp[0], rxPosition);
                }
                // While a write waits for its reply, G accepts it and N resends the same frame up
                // to twice. A third N ends the bulk write with result 2. waitG counts timer ticks,
                // and after more than 3 ticks without a reply the write ends with result 3.
                if (writePending == true)
                {
                    // A G reply sets TXgood, so newValuesWrite can send the next variable. Flush
                    // then drops anything else that is waiting.
                    if (rxTemp[0] == 0x47)
                    {
                        disconnectCount = 0;
                        writePending = false;
                        TXgood = true;
                        Console.WriteLine("G :");
                        rxPosition = 0;
                        Flush();
                    }
                    if (rxTemp[0] == 0x4e)
                    {
                        disconnectCount = 0;
                        Console.WriteLine("N :");
                        reTx++;
                        waitG = 0;
                        if (reTx <= 2)
                        {
                            lnetPort.Write(writeString, 0, 10);
                        }
                        else
                        {
                            writePending = false;
                            disconnectCount = 0;
                            TXgood = true;
                            calibVerify = false;
                            writePF = 2;
                            if (writeProgress != 100)
                            {
                                writeProgress = 100;
                                SendBulkWriteProgressChanged();
                            }
                            // Ending the write here hands control back to polling: the tick
                            // resends the poll and writeChanges no longer drives newValuesWrite.
                            pacInSendU = true;
                            writeChanges = false;
                        }
                        rxPosition = 0;
                        Flush();

                    }
                    // This check runs only when a byte arrives during a pending write. With total
                    // silence, the tick code drops the write after 4 ticks instead.
                    if (waitG > 3)
                    {
                        Console.WriteLine("RESPONSE TOOK TOO LONG!!!");
                        TXgood = true;
                        disconnectCount = 0;
                        writePending = false;
                        pacInSendU = true;
                        waitG = 0;
                        rxPosition = 0;
                        // Result 3 marks a reply timeout, which is separate from result 2, a
                        // refusal after retries.
                        writePF = 3;
                        if (writeProgress != 100)
                        {
                            writeProgress = 100;
                            SendBulkWriteProgressChanged();
                        }
                    }
                }
                // Restarts the frame buffer when FE FB is seen with one byte buffered, or when the
                // previous byte was a write reply (G or N). This realigns packets after a partial
                // frame.
                if ((rxTemp[0] == 0xfb && prevByte == 0xfe && rxPosition == 1) || ((prevByte == 0x47 || prevByte == 0x4e) && (writePending == true)))
                {
                    rxPosition = 0;
                }
                // The G or N byte itself is stored at position 0. When writePending is still set
                // after an N, the next byte's realignment check discards it.
                lnetIncomingRaw[rxPosition] = rxTemp[0];
                rxPosition++;

                // A frame is 21 bytes: 0 to 20, with the checksum at 20.
                if (rxPosition >= 21)
                {
                    
                    if (debugout == true)
                    {
                        Console.WriteLine("Packet {000}", allowRX);
                    }
                    // A frame whose checksum fails is not used, but it still completes and resets
                    // the buffer below.
                    if (checksumGood())
                    {
                        // The first two good frames after a reset are dropped. Data is accepted
                        // only from the third good frame, and only while allowRX is set.
                        if (dropPackets >= 2)
                        {
                            if (allowRX == true)
                            {
                                if (debugout)
                                {
                                    Console.WriteLine("RX???>");
                                }
                                // The page is taken before the data is stored, because
                                // processLnetData uses currentReadPage to choose the slots for
                                // this frame's eight values.
                                determineLnetPage();
                                processLnetData();
                                // Asks the next tick to poll again, so the device is polled once
                                // per accepted frame.
                                pacInSendU = true;
                                if (connectedFlag == 0)
                                {
                                    disconnectCount = 0;
                                    connectedFlag = 1;
                                    // Connected fires only on the change from disconnected, not on
                                    // every frame that follows a silent tick.
                                    if (disconnectedFlag == true)
                                    {
                                        SendConnected();
                                    }
                                    dataFlag = false;
                                    TXgood = true;
                                    disconnectedFlag = false;
                                }
                            }
                        }
                        else
                        {
                            dropPackets++;
                        }
                    }
                    else
                    {
                        // Bad checksums are counted here and checked every fourth timer tick,
                        // about 1.2 s. Two or more in that window force a disconnect.
                        lnetBadCheckSumCount++;
                        Console.WriteLine("csb {00} over 1 sec? :", lnetBadCheckSumCount);
                        // With allowRX cleared, later good frames are ignored until the next poll
                        // write succeeds and sets it again.
                        allowRX = false;
                        pacInSendU = true;
                    }
                    // rxDone is set for good and bad frames alike, because the spins in BulkWrite
                    // and the retry path only need a frame boundary.
                    rxDone = true;
                    rxPosition = 0;
                }
            }
        }

        /// <summary>
        /// Busy-wait delay with no fixed duration; it depends on CPU speed.
        /// </summary>
        private void offsetms()
        {
            // The loop count sets the length of the delay. The timer calls this 0 to 4 times
            // before each poll.
            for (int i = 0; i < 1900000; i++)
            {
            }
        }

        /// <summary>
        /// Sends variables one at a time, and only while the previous write has been acknowledged
        /// (TXgood). A variable is sent if it is writeable, its new value is not -32768 (meaning
        /// "no change"), and either it differs from the present value or PoundPending forces every
        /// such variable to be sent.
        /// </summary>
        private void newValuesWrite()
        {
            // Below 256 the method is still sending. At 256 it waits for the last reply and then
            // starts the verify.
            if (wIndex < 256)
            {
                Console.WriteLine(" index {000}  TXgood{1:000}", wIndex, TXgood);
                // The loop skips over variables that need no write within this same tick. It stops
                // once Write clears TXgood and continues after the G reply sets TXgood again.
                while (TXgood && wIndex < 256)
                {
                    
                    // The PoundPending branch ignores the present value, so every writeable
                    // variable with a value other than -32768 is sent.
                    if ((poundPending == true) && (lnetObjectArray[wIndex].isWriteable == true) && (newValues[wIndex] != -32768))
                    {
                        Console.WriteLine("Writing " + newValues[wIndex] + " to variable " + wIndex + ". (was " + lnetObjectArray[wIndex].presentValue + ")");
                        Write((byte)wIndex, newValues[wIndex]);
                        // Resets frame assembly right after the write, so received frame bytes do
                        // not mix with the reply.
                        Flush();
                    }
                    else if ((newValues[wIndex] != lnetObjectArray[wIndex].presentValue) && (lnetObjectArray[wIndex].isWriteable == true) && (newValues[wIndex] != -32768))
                    {
                        Console.WriteLine("Writing " + newValues[wIndex] + " to variable " + wIndex + ". (was " + lnetObjectArray[wIndex].presentValue + ")");
                        Write((byte)wIndex, newValues[wIndex]);
                        Flush();
                    }
                    wIndex = wIndex + 1;
                    // Write progress covers about 0 to 50 percent: 256 times 0.195 is about 49.9.
                    if (writeProgress != (byte)(wIndex * 0.195))
                    {
                        writeProgress = (byte)(wIndex * 0.195);
                        SendBulkWriteProgressChanged();
                    }
                    if ((wIndex == 255)&&(debugging))////////////DEBUG////////////////////////////DEBUG/////////////////////////////////DEBUG////////
                    {
                        using (StreamWriter sw = new StreamWriter(logDataDir + @"\disconlog.csv", true))
                        {
                            sw.WriteLine("" + DateTime.Now + "WRITE DONE ...");////////////////////////////////////////////////////DEBUG
                            sw.WriteLine("");
                            sw.WriteLine("");
                        }
                    }
                }
            }
            else if (TXgood == true)
            {
                writeChanges = false;
                wIndex = 0;
                pacInSendU = true;
                // Verify starts with trainPassed at 0, so no comparison takes place until page 0
                // has been seen on two ticks.
                calibVerify = true;
                // The result goes back to 1 during verify. Only a clean comparison or the safety
                // limit in the tick code sets it to 0.
                writePF = 1;
                if (writeProgress != 50)
                {
                    writeProgress = 50;
                    SendBulkWriteProgressChanged();
                }
                trainPassed = 0;
                verifyMainStuck = 0;
                rxPosition = 0;
                Console.WriteLine("Verify changes...");
                disconnectCount = 0;
                if (debugging)////////////DEBUG////////////////////////////DEBUG/////////////////////////////////DEBUG////////
                {
                    using (StreamWriter sw = new StreamWriter(logDataDir + @"\disconlog.csv", true))
                    {
                        sw.WriteLine("" + DateTime.Now + "Verify changes...");////////////////////////////////////////////////////DEBUG
                        sw.WriteLine("");
                        sw.WriteLine("");
                    }
                }
            }
        }

        /// <summary>
        /// Verify compares only after trainPassed reaches 2, meaning two passes through page 0, so
        /// that the present values come from fresh reads. Between those passes, progress moves from
        /// 50 toward 90 with the current page. Variables marked writeDefaultButDoNotVerify are
        /// skipped while they hold their default value.
        /// </summary>
        private void newValuesVerify()
        {
            short u = 0;
            // Counted once for each tick on which the last page seen is 0. The count wraps from 5
            // back to 0, so comparisons run while it is 2, 3 or 4.
            if (currentReadPage == 0)
            {
                trainPassed++;
                if (trainPassed > 4)
                {
                    trainPassed = 0;
                }
            }
            if (trainPassed >= 2)
            {
                for (int o = 0; o < 256; o++)
                {
                    //check the newValues[] array for any changed variables
                    if (lnetObjectArray[o].writeDefaultButDoNotVerify == false || newValues[o] != lnetObjectArray[o].defaultVal)
                    {
                        if ((newValues[o] != lnetObjectArray[o].presentValue) && (lnetObjectArray[o].isWriteable == true) && (newValues[o] != -32768))
                        {
                            Console.WriteLine("mismatch");
                            retryCount++;
                            retryFlag = true;
                            // Stops at the first mismatch, so retryCount counts failed verify
                            // passes, not mismatched variables.
                            break;
                        }
                    }
                }
                // No mismatch means the write passed (result 0). A mismatch restarts the whole
                // write, up to 3 attempts in all. After that the result stays 1 and progress is
                // forced to 100.
                if (retryFlag == false)
                {
                    writePF = 0;
                    if (writeProgress != 100)
                    {
                        if (debugging)
                        {
                            using (StreamWriter sw = new StreamWriter(logDataDir + @"\disconlog.csv", true))
                            {
                                sw.WriteLine("" + DateTime.Now + "__________________TOP UP TO 100 ____________________");////////////////////////////////////////////////////DEBUG
                                sw.WriteLine("");
                                sw.WriteLine("");
                            }
                        }
                        writeProgress = 100;
                        SendBulkWriteProgressChanged();
                    }
                    Console.WriteLine("WRITE/VERIFY DONE");
                    calibVerify = false;
                }
                else
                {
                    // For example, the first mismatch gives retryCount 1 and a full rewrite. The
                    // third mismatch gives 3 and ends the write with result 1.
                    if (retryCount < 3)
                    {
                        if (debugging)
                        {
                            using (StreamWriter sw = new StreamWriter(logDataDir + @"\disconlog.csv", true))
                            {
                                sw.WriteLine("" + DateTime.Now + "____RETRY __________{000}__________", retryCount);////////////////////////////////////////////////////DEBUG
                                sw.WriteLine("");
                                sw.WriteLine("");
                            }
                        }
                        calibVerify = false;
                        writePF = 1;
                        if (writeProgress != 0)
                        {
                            writeProgress = 0;
                            SendBulkWriteProgressChanged();
                        }
                        retryFlag = false;
                        // wIndex is already 0 from the end of the write phase, so the retry sends
                        // all 256 variables again, skipping those that already match.
                        writeChanges = true;
                        // Short bounded spin until a frame finishes, so that the retry starts with
                        // the receive buffer aligned.
                        for (u = 0; (rxDone == false) && (u < 10000); u++ ) 
                        {
                        }
                        // TXgood is forced true, so the rewrite can start on the next tick even if
                        // a reply is still missing.
                        TXgood = true;
                        Console.WriteLine("____RETRY __________{000}______", retryCount);
                    }
                    else
                    {
                        retryFlag = false;
                        writePF = 1;
                        // Progress is forced to 100 while the result stays 1, so callers must
                        // check BulkWriteResult to tell this apart from success.
                        writeProgress = 100;
                        SendBulkWriteProgressChanged();
                        calibVerify = false;
                        if (debugging)
                        {
                            using (StreamWriter sw = new StreamWriter(logDataDir + @"\disconlog.csv", true))
                            {
                                sw.WriteLine("" + DateTime.Now + "____EVEN RETRY FAILED_____{000}_______", retryCount);////////////////////////////////////////////////////DEBUG
                                sw.WriteLine("");
                                sw.WriteLine("");
                            }
                        }
                        Console.WriteLine("____EVEN RETRY FAILED_____{000}_______", retryCount);
                    }
                }
            }
            else if (trainPassed == 1)
            {
                // For example, page 3 of 8 gives 50 + 3*40/8 = 65. The check for zero avoids
                // dividing by zero, although TotalPages starts at 1.
                writeProgress = (byte)(50 + (TotalPages == 0 ? 0 : currentReadPage * 40 / TotalPages));
                SendBulkWriteProgressChanged();
            }
        }

        /// <summary>
        /// Page 0 marks a wrap-around. If the highest page seen is above the page read just before
        /// 0, the maximum shrinks to that page, so the total follows the shorter train.
        /// </summary>
        private void determineLnetPage()
        {
            // Byte 3 of every frame holds its page number.
            currentReadPage = lnetIncomingRaw[3];
            if (maxReadPage < currentReadPage)
            {
                maxReadPage = currentReadPage;
            }
            // For example, if pages 0 to 7 were seen and the train then runs 0 to 5, page 5 comes
            // right before 0 and the maximum drops from 7 to 5.
            if ((currentReadPage == 0) && (maxReadPage > previousReadPage))
            {
                maxReadPage = previousReadPage;
            }
            previousReadPage = currentReadPage;
            // Fires for every accepted frame, including repeats of the same page.
            SendPageChanged(currentReadPage);
            // The first page seen after a reset becomes the start marker. When that page comes
            // round again, every page has been read once, and the model data is imported before
            // FullyLoaded is raised.
            if ((fullyLoaded == false) && (fullyLoadedStartPage == 0xff))
            {
                fullyLoadedStartPage = currentReadPage;
            }
            else if (fullyLoadedStartPage == currentReadPage)
            {
                Console.WriteLine("Fully loaded. Importing " + ControllerName + "(" + ControllerModel + ").");
                // The model number comes from page 0, which is always passed during a full pass,
                // so lnetControllerModel is known by the time the start page comes round again.
                ImportControllerModelData(lnetControllerModel);
                fullyLoaded = true;
                SendFullyLoaded();
                fullyLoadedStartPage = 0xff;
            }
        }

        private void processLnetData()
        {
            byte i;
            ushort upper;

            try
            {
                // Each frame carries 8 variables in bytes 4 to 19. The page number from byte 3
                // selects the slot, so page p fills entries p*8 to p*8+7. Pages up to 31 fit the
                // 256-entry array, and higher pages end in the catch.
                for (i = 0; i <= 7; i++)
                {
                    upper = 0;
                    // Index i*2+5 reads bytes 4+2i (low) and 5+2i (high). For example, i = 7 reads
                    // bytes 18 and 19.
                    upper |= unstuff_Lnet((byte)(i * 2 + 5));
                    lnetObjectArray[currentReadPage * 8 + i].presentValue = 0;
                    // Values above 0x7FFF become negative in the default unchecked context. For
                    // example, 0xFFFF is stored as -1.
                    lnetObjectArray[currentReadPage * 8 + i].presentValue |= (short)upper;
                }
                
            }
            catch
            {
                // Also reached when the page number is above 31, because the slot index then runs
                // past 255.
                Console.WriteLine("process fail");///this gets run every frame it happens..
            }   
            // Variable 5 on page 0 holds the controller model. The values 720 and 220 are never
            // taken as a model number.
            if ((currentReadPage == 0) && (lnetControllerModel != lnetObjectArray[5].presentValue) && (lnetObjectArray[5].presentValue != 720) && (lnetObjectArray[5].presentValue != 220))
            {
                lnetControllerModel = lnetObjectArray[5].presentValue;//this sets the controller model
                SendControllerChanged();
                // Before a full pass, the model is only recorded, and the import waits for
                // FullyLoaded. Once loaded, a model change imports again straight away.
                if (fullyLoaded == true)
                {
                    Console.WriteLine("DOES THIS EVER HAPPEN!!!!");
                    ImportControllerModelData(lnetControllerModel);
                }
            }
        }

        /// <summary>
        /// Reads a little-endian 16-bit value whose high byte is at the given index and whose low
        /// byte is just before it. Index 5 combines raw bytes 4 (low) and 5 (high).
        /// </summary>
        private ushort unstuff_Lnet(byte unstuff_index)
        {
            ushort unstuff_value = 0;

            unstuff_value = lnetIncomingRaw[unstuff_index];
            unstuff_value <<= 8;
            // For example, byte 4 = 0x34 and byte 5 = 0x12 give 0x1234.
            unstuff_value |= lnetIncomingRaw[unstuff_index - 1];
            return unstuff_value;
        }

        /// <summary>
        /// Frame checksum is the two's complement of the low byte of the sum of bytes 4 to 19, and
        /// it must equal byte 20. For example, a sum of 0x1234 gives a low byte of 0x34, then 0xCB
        /// after the XOR, and 0xCC after adding 1. Byte 20 must then be 0xCC.
        /// </summary>
        private bool checksumGood()
        {
            short computedChecksum = 0;
            for (int i = 4; i < 20; i++)
            {
                // Sixteen bytes of at most 255 add up to at most 4080, so the sum fits in a short
                // before it is masked.
                computedChecksum = (short)(computedChecksum + lnetIncomingRaw[i]);
            }
            computedChecksum = (short)(computedChecksum & 0xff);
            computedChecksum = (short)(computedChecksum ^ 0xff);
            computedChecksum = (short)(computedChecksum + 1);
            computedChecksum = (short)(computedChecksum & 0xff);

            if (computedChecksum == lnetIncomingRaw[20])
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns the port of the first WMI serial device whose VID/PID match the VID and PID
        /// properties (04D8/F967 unless set), or "" when no device matches. Open throws when
        /// nothing is found.
        /// </summary>
        private string ScanForLinker()
        {
            string id_str = "";
            string vid = "";
            string pid = "";

            // The WMI query lists serial ports with their PNPDeviceID, which carries the VID and
            // PID text.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_SerialPort");

            foreach (ManagementObject device in searcher.Get())
            {

                object id = device["PNPDeviceID"];
                if (id.ToString().IndexOf("VID") != -1)
                {
                    // The +4 skips the three letters and one separator. For example,
                    // "VID_1234&PID_5678" gives "1234" and "5678".
                    vid = id.ToString().Substring(id.ToString().IndexOf("VID") + 4, 4);
                    pid = id.ToString().Substring(id.ToString().IndexOf("PID") + 4, 4);

                    if (vid.Equals(deviceVID) && pid.Equals(devicePID))
                    {
                        id_str = device["DeviceID"].ToString();
                        // Stops at the first match, so when several adapters are attached, the
                        // first one WMI lists is used.
                        break;
                    }
                    else
                    {
                        id_str = "";
                    }
                }
                else
                {
                    id_str = "";
                }

            }
            return id_str;
        }

        //Public methods
        public void Open()
        {
            string usbLinkerSerialPort = "";
            
            usbLinkerSerialPort = ScanForLinker();
            // An empty result throws a plain Exception with no message, so callers of Open and the
            // cold reset must be ready for it.
            if (usbLinkerSerialPort != "")
            {
                lnetPort.PortName = usbLinkerSerialPort;
            }
            else
            {
                throw new Exception();
            }
            // Closing first lets Open be called again on a port that is already open, as the cold
            // reset does.
            lnetPort.Close();
            if (!lnetPort.IsOpen)
            {            
                lnetPort.Open();
                // The timer is started only here, so polling begins only after a successful Open.
                lnetCommsTimer.Start();
            }
        }

        public void Close()
        {
            // Stops ticks before the port closes. Discarding buffers needs an open port, so
            // calling Close on a closed port throws InvalidOperationException.
            lnetCommsTimer.Enabled = false;
            lnetPort.DiscardInBuffer();
            lnetPort.DiscardOutBuffer();
            lnetPort.Close();
        }

        /// <summary>
        /// Builds the 10-byte write frame: 0xFB start, variable index in byte 4, value low byte
        /// then high byte in bytes 5 and 6, checksum in byte 8, and 0xFE end. Setting writePending
        /// and clearing TXgood makes the receive handler wait for a G or N reply before
        /// newValuesWrite sends the next variable.
        /// </summary>
        public void Write(byte writeIndex, short writeVal)
        {
            writeString[0] = 0xfb;
            writeString[1] = 0x00;
            writeString[2] = 0x00;
            writeString[3] = 0x00;
            writeString[4] = writeIndex;
            writeString[5] = 0x00;
            // The value is split low byte first. For example, 0x0102 puts 0x02 in byte 5 and 0x01
            // in byte 6.
            writeString[5] |= (byte)writeVal;
            writeString[6] = 0x00;
            writeString[6] |= (byte)(writeVal >> 8);
            writeString[7] = 0x00;
            // writeVal is reused as the checksum accumulator once the value bytes are stored.
            // Bytes 1 to 7 are summed, and the two's complement of the low byte is sent. For
            // example, index 10 and value 0x0102 sum to 13, and the byte sent is 0xF3.
            writeVal = 0;
            for (int i = 1; i < 8; i++)
            {
                writeVal += writeString[i];
            }
            writeVal = (short)(writeVal & 0xff);
            writeVal = (short)(writeVal ^ 0xff);
            writeVal = (short)(writeVal + 1);
            writeString[8] = 0x00;
            writeString[8] |= (byte)writeVal;
            writeString[9] = 0xfe;

            // The flags are set before the port write, so a reply that arrives very quickly still
            // finds writePending set.
            writePending = true;
            TXgood = false;
            reTx = 0;
            waitG = 0;
            
            // The frame is sent on the calling thread, which is the timer thread when
            // newValuesWrite calls this.
            lnetPort.Write(writeString, 0, 10);
        }

        public void Flush()
        {
            // Drops the driver's input buffer and restarts frame assembly, so the next byte goes
            // to position 0.
            lnetPort.DiscardInBuffer();
            rxPosition = 0;
        }

        /// <summary>
        /// Returns 1 and ignores the request while a write or verify is already running. values
        /// must hold at least 256 entries, and -32768 marks an entry to leave unchanged. The timer
        /// carries out the write afterwards.
        /// </summary>
        public byte BulkWrite(short[] values)
        {
            if ((writeChanges == false) && (calibVerify == false))
            {
                // An array shorter than 256 throws IndexOutOfRangeException after some entries
                // have already been copied into newValues.
                for (short wvIndex = 0; wvIndex < 256; wvIndex++) { newValues[wvIndex] = values[wvIndex]; }
                writePF = 1;
                if (writeProgress != 0)
                {
                    writeProgress = 0;
                    SendBulkWriteProgressChanged();
                }
                wIndex = 0;
                // Only queues the work: the next tick sees writeChanges, calls newValuesWrite and
                // stops sending polls until the write ends.
                writeChanges = true;
                // Each new request starts with a fresh allowance of verify retries.
                retryCount = 0;
                //wait for USB RX to read in one entire page. Otherwise the CalibrationView can get shy 1 variable when train is full.
                for (short spinCount = 0; (rxDone == false) && (spinCount < 10000); spinCount++) { }
                Console.WriteLine("Writing changes...");
                // 0 means accepted. The outcome arrives later through BulkWriteProgressChanged and
                // BulkWriteResult.
                return 0;

            }
            return 1;
        }

        public void RebootStackWarm()
        {
            // The next tick raises Disconnected, clears buffers and flags, and polls again on the
            // open port.
            resetStack = true;
        }

        public void RebootStackCold()
        {
            // The next tick closes and reopens the port, rescanning for the adapter.
            fullreset = true;
        }

        /// <summary>
        /// Returns the Version of the highest-ID row, or "0.0" when the database cannot be opened
        /// or queried.
        /// </summary>
        public string GetDBVersion()
        {
            Console.WriteLine("Connecting To Database");
            // Each call opens its own connection to the file given to the constructor.
            string ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + databaseFile;
            OleDbConnection myConnection = new OleDbConnection(ConnectionString);
            try
            {
                myConnection.Open();
            }
            catch (OleDbException open_error)
            {
                Console.WriteLine("Database not found!");
                Console.WriteLine(open_error.Errors);
                SendDatabaseError();
                return "0.0";
            }
            // The subquery picks the row with the largest ID, so the newest entry by ID decides
            // the version.
            OleDbDataAdapter myDataAdapter = new OleDbDataAdapter("SELECT Version From Versions Where ID = (SELECT max(ID) FROM Versions)", myConnection);
            myDataAdapter.TableMappings.Add("Table", "Versions");
            DataSet myDataSet = new DataSet();

            try
            {
                // An empty result only logs a message. The Rows[0] that follows then throws an
                // exception that is not an OleDbException, so it leaves this method instead of
                // returning "0.0".
                if (myDataAdapter.Fill(myDataSet) == 0)
                    Console.WriteLine("The dataset " + myDataAdapter.SelectCommand.CommandText + " is empty");
                myConnection.Close();
                return myDataSet.Tables["Versions"].Rows[0].ItemArray[0].ToString();
            }
            catch (OleDbException e)
            {
                Console.WriteLine("Problem with Version SQL");
                Console.WriteLine(e.Data.Values);
                myConnection.Close();
                SendDatabaseError();
                return "0.0";
            }
        }
        /// <summary>
        /// Rebuilds all 256 variable descriptions from the database for the given model. Every
        /// entry is reset first, so variables missing from the database become inactive with a
        /// default of -32768.
        /// </summary>
        private void ImportControllerModelData(int controllerModel)
        {
            Console.WriteLine("Connecting To Database");
            string ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + databaseFile;
            OleDbConnection myConnection = new OleDbConnection(ConnectionString);
            try
            {
                myConnection.Open();
            }
            catch (OleDbException open_error)
            {
                Console.WriteLine("Database not found!");
                Console.WriteLine(open_error.Errors);
                SendDatabaseError();
                return;
            }
            // The model number is written into the SQL text, and rows come back ordered by VarID.
            OleDbDataAdapter myDataAdapter = new OleDbDataAdapter("SELECT * FROM ControllerVars WHERE ControllerID = " + controllerModel.ToString() + " ORDER BY VarID", myConnection);

            // The join limits the enum rows to variables of this model, and the rows are sorted by
            // VarID.
            OleDbDataAdapter myDataAdapter2 = new OleDbDataAdapter("SELECT ControllerStringEnums.VarID, ControllerStringEnums.EnumText, ControllerStringEnums.EnumStr FROM ControllerVars INNER JOIN ControllerStringEnums ON ControllerVars.VarID = ControllerStringEnums.VarID WHERE (((ControllerVars.ControllerID)=" + controllerModel.ToString() + ")) ORDER BY ControllerStringEnums.VarID", myConnection);
            myDataAdapter.TableMappings.Add("Table", "ControllerVars");
            myDataAdapter2.TableMappings.Add("Table", "EnumeratedVars");
            DataSet myDataSet = new DataSet();
            
            
            try
            {
                // Both results go into one DataSet under the mapped names ControllerVars and
                // EnumeratedVars, which the code below looks up by name.
                foreach (OleDbDataAdapter adapter in new OleDbDataAdapter[] { myDataAdapter, myDataAdapter2 })
                {
                    if (adapter.Fill(myDataSet) == 0)
                        Console.WriteLine("The dataset " + adapter.SelectCommand.CommandText + " is empty");
                }

                //Initialize lnetObjectArray
                int j = 0;
                int k = 0;
                for (int i = 0; i < 256; i++)
                {
                    // presentValue is not reset here, so values already read from the device
                    // survive the import.
                    lnetObjectArray[i].defaultVal = -32768;
                    lnetObjectArray[i].active = false;
                    lnetObjectArray[i].description = null;
                    lnetObjectArray[i].isWriteable = false;
                    lnetObjectArray[i].multiplier = 1;
                    lnetObjectArray[i].offset = 0;
                    lnetObjectArray[i].units = null;
                    lnetObjectArray[i].loLimit = 0;
                    lnetObjectArray[i].hiLimit = 0;
                    lnetObjectArray[i].loAppend = 0;
                    lnetObjectArray[i].hiAppend = 0;
                    lnetObjectArray[i].isEnumerated = false;
                    lnetObjectArray[i].enumItems = null;
                    lnetObjectArray[i].minVersion = 0;
                    lnetObjectArray[i].writeDefaultButDoNotVerify = false;
                }

                // For each LnetVar from 0 up to the highest, the row kept is the one with the
                // highest MinVersion that does not exceed the controller's version in variable 8.
                // A number with no row, or a model with no rows at all, leaves its variables
                // inactive.
                DataRow[] maxLnetVarRows = myDataSet.Tables["ControllerVars"].Select("LnetVar = MAX(LnetVar)");
                // For example, a highest LnetVar of 41 gives 42 slots, numbered 0 to 41.
                int numLnetVars = maxLnetVarRows.Length == 0 ? 0 : Convert.ToInt16(maxLnetVarRows[0]["LnetVar"]) + 1;
                // Clone copies only the schema, so Results2 starts empty with the same columns.
                DataTable Results2 = myDataSet.Tables["ControllerVars"].Clone();
                for (int counter = 0; counter < numLnetVars; counter++)
                {
                    DataRow[] Results1 = myDataSet.Tables["ControllerVars"].Select("lnetVar = " + counter);
                    // One empty row is added for each number, so Results2.Rows[counter] always
                    // lines up with LnetVar counter.
                    Results2.Rows.Add();
                    foreach (DataRow r in Results1)
                    {
                        // Variable 8 holds the controller's version. For example, rows with
                        // MinVersion 100 and 120 and a version of 110 select the 100 row, while a
                        // version of 130 selects 120.
                        if (lnetObjectArray[8].presentValue >= Convert.ToInt16(r["MinVersion"]))
                        {
                            // A DBNull MinVersion means the slot is still empty, so the first
                            // qualifying row always fills it.
                            if (DBNull.Value.Equals(Results2.Rows[counter]["MinVersion"]) || (Convert.ToInt16(r["MinVersion"]) > Convert.ToInt16(Results2.Rows[counter]["MinVersion"])))
                            {
                                Results2.Rows[counter].ItemArray = r.ItemArray;
                            }
                        }
                    }
                } 

                // Each row is placed at its LnetVar, so a variable with no row for this firmware
                // leaves a gap instead of moving the later ones.
                DataRow[] Results = Results2.Select("VarID > -1", "LnetVar ASC");
                foreach (DataRow row in Results)
                {
                    j = Convert.ToInt32(row["LnetVar"]);
                    lnetObjectArray[j].description = row["Description"].ToString();
                    lnetObjectArray[j].isWriteable = (bool)row["Writeable"];
                    lnetObjectArray[j].multiplier = Convert.ToInt16(row["Multiplier"].ToString());
                    lnetObjectArray[j].offset = Convert.ToInt16(row["Offset"].ToString());
                    lnetObjectArray[j].units = row["Units"].ToString();
                    lnetObjectArray[j].loLimit = Convert.ToInt16(row["LoLim"]);
                    lnetObjectArray[j].hiLimit = Convert.ToInt16(row["HiLim"]);
                    lnetObjectArray[j].loAppend = Convert.ToInt16(row["LoAppend"]);
                    lnetObjectArray[j].hiAppend = Convert.ToInt16(row["HiAppend"]);
                    lnetObjectArray[j].minVersion = Convert.ToInt16(row["MinVersion"]);
                    lnetObjectArray[j].writeDefaultButDoNotVerify = Convert.ToBoolean(row["WriteDefaultButDoNotVerify"]);
                    lnetObjectArray[j].active = true;
                    // A missing DefaultVal keeps the -32768 marker that the verify and write code
                    // treat as "no value".
                    if (!DBNull.Value.Equals(row["DefaultVal"]))
                    {
                        lnetObjectArray[j].defaultVal = Convert.ToInt16(row["DefaultVal"]);
                    }
                    else
                    {
                        lnetObjectArray[j].defaultVal = -32768;
                    }
                    
                    lnetObjectArray[j].isEnumerated = (bool)row["Enumerated"];
                    // Enum items are sorted by their numeric string value. A variable with no enum
                    // rows keeps enumItems as null.
                    if (myDataSet.Tables["EnumeratedVars"].Select("VarID = " + row["VarID"].ToString(), "EnumStr ASC").Length > 0)
                    {
                        DataTable Results3 = myDataSet.Tables["EnumeratedVars"].Select("VarID = " + row["VarID"].ToString(), "EnumStr ASC").CopyToDataTable();
                        int numEnums = 0;
                        k = 0;
                        numEnums = Results3.Rows.Count;

                        lnetObjectArray[j].enumItems = new enumItem[numEnums];
                        foreach (DataRow row2 in Results3.Rows)
                        {
                            // EnumStr must convert to a 16-bit number, and that number becomes the
                            // item's value.
                            lnetObjectArray[j].enumItems[k].value = Convert.ToInt16(row2["EnumStr"]);
                            lnetObjectArray[j].enumItems[k].enumString = row2["EnumText"].ToString();
                            k++;
                        }
                    }
                    // The displayed units depend on the value already read: ° becomes °C when the
                    // value is 1 and °F otherwise, and cfm becomes L/sec when the value is 1.
                    if (lnetObjectArray[j].description == "Termperature Units" || lnetObjectArray[j].description == "Flow Units")
                    {
                        switch (lnetObjectArray[j].units)
                        {
                            case "°":
                                if (lnetObjectArray[j].presentValue == 1)
                                {
                                    lnetObjectArray[j].units = "°C";
                                }
                                else
                                {
                                    lnetObjectArray[j].units = "°F";
                                }
                                break;
                            case "cfm":
                                // For cfm, any value other than 0 or 1 leaves the units as "cfm".
                                if (lnetObjectArray[j].presentValue == 0)
                                {
                                    lnetObjectArray[j].units = "cfm";
                                }
                                else if (lnetObjectArray[j].presentValue == 1)
                                {
                                    lnetObjectArray[j].units = "L/sec";
                                }
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            catch (OleDbException e)
            {
                Console.WriteLine("Problem with SQL");
                Console.WriteLine(e.Data.Values);
                myConnection.Close();
                SendDatabaseError();
                return;
            }
            // The connection is closed on success and in the OleDbException path. Other exceptions
            // leave this method before reaching either close.
            myConnection.Close();
        }

        /// <summary>
        /// Loads sequences, calibration rows and overrides for a model into new arrays that replace
        /// the old ones. Parents with no children throw InvalidOperationException in
        /// CopyToDataTable, and that is caught to leave the child array null.
        /// </summary>
        public void ImportDataForCalibrateView(int controllerModel)
        {
            Console.WriteLine("Connecting To Database");
            string ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + databaseFile;
            OleDbConnection myConnection = new OleDbConnection(ConnectionString);
            try
            {
                myConnection.Open();
            }
            catch (OleDbException open_error)
            {
                Console.WriteLine("Database not found!");
                Console.WriteLine(open_error.Errors);
                SendDatabaseError();
                return;
            }
            // Sequences come back ordered by SeqNumber, which sets their order in sequenceObjects.
            OleDbDataAdapter myDataAdapter1 = new OleDbDataAdapter("SELECT * FROM Sequences WHERE ControllerID = " + controllerModel.ToString() + " ORDER BY SeqNumber", myConnection);

            // The child queries join back to the parent table so that only rows belonging to this
            // model are loaded.
            OleDbDataAdapter myDataAdapter2 = new OleDbDataAdapter("SELECT SequenceVars.SeqVarID, SequenceVars.SeqID, SequenceVars.LnetVar, SequenceVars.LnetVal"
			                                        + " FROM Sequences"
						                            + " INNER JOIN SequenceVars"
						                            + " ON Sequences.SeqID = SequenceVars.SeqID"
						                            + " WHERE Sequences.ControllerID = " + controllerModel.ToString() + " ", myConnection);
            
            OleDbDataAdapter myDataAdapter3 = new OleDbDataAdapter("SELECT * FROM CalibrationRow WHERE ControllerID = " + controllerModel.ToString() + " ORDER BY RowNumber", myConnection);

            OleDbDataAdapter myDataAdapter4 = new OleDbDataAdapter("SELECT CalibrationRowOperator.*"
        						                            + " FROM CalibrationRow"
						                                    + " INNER JOIN CalibrationRowOperator"
						                                    + " ON CalibrationRow.CalibrationRowID = CalibrationRowOperator.CalibrationRowID"
							                                + " WHERE CalibrationRow.ControllerID = " + controllerModel.ToString() + " ", myConnection);

            OleDbDataAdapter myDataAdapter5 = new OleDbDataAdapter("SELECT CalibrationRowCondition.*"
                            				                + " FROM (CalibrationRow"
						                                    + " INNER JOIN CalibrationRowOperator"
						                                    + " ON CalibrationRow.CalibrationRowID = CalibrationRowOperator.CalibrationRowID)"
						                                    + " INNER JOIN CalibrationRowCondition"
						                                    + " ON CalibrationRowOperator.CalibrationRowOperatorID = CalibrationRowCondition.CalibrationRowOperatorID"
						                                    + " WHERE (((CalibrationRow.ControllerID)= " + controllerModel.ToString() + " ))", myConnection);

            OleDbDataAdapter myDataAdapter6 = new OleDbDataAdapter("SELECT * FROM Overrides WHERE ControllerID = " + controllerModel.ToString() + " ", myConnection);

            OleDbDataAdapter myDataAdapter7 = new OleDbDataAdapter("SELECT OverrideAction.*"
                                                            + " FROM Overrides"
						                                    + " INNER JOIN OverrideAction"
						                                    + " ON Overrides.OverrideID = OverrideAction.OverrideID"
						                                    + " WHERE Overrides.ControllerID= " + controllerModel.ToString() + " ", myConnection);

            OleDbDataAdapter myDataAdapter8 = new OleDbDataAdapter("SELECT OverrideOperator.*"
						                                    + " FROM Overrides"
						                                    + " INNER JOIN OverrideOperator"
						                                    + " ON Overrides.OverrideID = OverrideOperator.OverrideID"
						                                    + " WHERE Overrides.ControllerID= " + controllerModel.ToString() + " ", myConnection);

            // The extra AND repeats the join condition and does not narrow the result further.
            OleDbDataAdapter myDataAdapter9 = new OleDbDataAdapter("SELECT OverrideCondition.*"
						                                    + " FROM (Overrides"
						                                    + " INNER JOIN OverrideOperator"
						                                    + " ON Overrides.OverrideID = OverrideOperator.OverrideID)"
						                                    + " INNER JOIN OverrideCondition"
						                                    + " ON OverrideOperator.OverrideOperatorID = OverrideCondition.OverrideOperatorID"
                                                            + " WHERE (((Overrides.ControllerID)=" + controllerModel.ToString() + ")"
                                                            + " AND ((OverrideOperator.OverrideOperatorID)=[OverrideCondition].[OverrideOperatorID]))", myConnection);
            myDataAdapter1.TableMappings.Add("Table", "Sequences");
            myDataAdapter2.TableMappings.Add("Table", "SequenceVars");
            myDataAdapter3.TableMappings.Add("Table", "CalibrationRow");
            myDataAdapter4.TableMappings.Add("Table", "CalibrationRowOperator");
            myDataAdapter5.TableMappings.Add("Table", "CalibrationRowCondition");
            myDataAdapter6.TableMappings.Add("Table", "Overrides");
            myDataAdapter7.TableMappings.Add("Table", "OverrideAction");
            myDataAdapter8.TableMappings.Add("Table", "OverrideOperator");
            myDataAdapter9.TableMappings.Add("Table", "OverrideCondition");
            DataSet myDataSet = new DataSet();
            try
            {
                // All nine results go into one DataSet under the mapped names, and each child
                // query is then filtered in memory per parent.
                foreach (OleDbDataAdapter adapter in new OleDbDataAdapter[] { myDataAdapter1, myDataAdapter2, myDataAdapter3, myDataAdapter4, myDataAdapter5, myDataAdapter6, myDataAdapter7, myDataAdapter8, myDataAdapter9 })
                {
                    if (adapter.Fill(myDataSet) == 0)
                        Console.WriteLine("The dataset " + adapter.SelectCommand.CommandText + " is empty");
                }
                int i = 0;
                
                // New arrays replace the old ones, so callers still holding the old arrays keep
                // seeing the old data.
                sequenceObjectArray = new sequenceObject[myDataSet.Tables["Sequences"].Rows.Count];
                foreach (DataRow row in myDataSet.Tables["Sequences"].Rows)
                {
                    sequenceObjectArray[i].seqID = Convert.ToInt16(row["SeqID"]);
                    sequenceObjectArray[i].controllerID = Convert.ToInt16(row["ControllerID"]);
                    sequenceObjectArray[i].seqNumber = Convert.ToInt16(row["SeqNumber"]);
                    sequenceObjectArray[i].category = row["Category"].ToString();
                    sequenceObjectArray[i].description = row["Description"].ToString();
                    sequenceObjectArray[i].imagePath = row["ImagePath"].ToString();
                    sequenceObjectArray[i].minVersion = Convert.ToInt16(row["MinVersion"]);
                    // When the whole child table is empty, the child array is left at its default
                    // of null and only a message is logged.
                    if (myDataSet.Tables["SequenceVars"].Rows.Count != 0)
                    {
                        try
                        {
                            // When no rows match, CopyToDataTable throws
                            // InvalidOperationException, which the catch below turns into a null
                            // array.
                            DataTable results1 = myDataSet.Tables["SequenceVars"].Select("SeqID = " + row["SeqID"].ToString()).CopyToDataTable();
                            int k = 0;
                            int numSeqVars = results1.Rows.Count;
                            sequenceObjectArray[i].sequenceVars = new sequenceVar[numSeqVars];
                            foreach (DataRow row3 in results1.Rows)
                            {
                                sequenceObjectArray[i].sequenceVars[k].seqVarID = Convert.ToInt16(row3["SeqVarID"]);
                                sequenceObjectArray[i].sequenceVars[k].seqID = Convert.ToInt16(row3["SeqID"]);
                                sequenceObjectArray[i].sequenceVars[k].lnetVar = Convert.ToInt16(row3["LnetVar"]);
                                sequenceObjectArray[i].sequenceVars[k].lnetVal = Convert.ToInt16(row3["LnetVal"]);
                                k++;
                            }
                        }
                        catch (System.InvalidOperationException e)//will throw an exception. No problem. Indicates to code that there is no condition for this variable.
                        {
                            Console.WriteLine("No sequence variables for this specific object");
                            Console.WriteLine(e.Data);
                            sequenceObjectArray[i].sequenceVars = null;
                        }
                    }
                    else
                    {
                        Console.WriteLine("Sequence Vars table empty");
                    }
                    i++;
                }
                
                int j = 0;
                calibrationRowObjectArray = new calibrationRowObject[myDataSet.Tables["CalibrationRow"].Rows.Count];
                foreach (DataRow row in myDataSet.Tables["CalibrationRow"].Rows)
                {
                    calibrationRowObjectArray[j].rowNumber = Convert.ToInt16(row["RowNumber"]);
                    calibrationRowObjectArray[j].lnetVar = Convert.ToInt16(row["LnetVar"]);
                    calibrationRowObjectArray[j].visibleByDefault = Convert.ToBoolean(row["VisibleByDefault"]);
                    calibrationRowObjectArray[j].minVersion = Convert.ToInt16(row["MinVersion"]);
                    if (myDataSet.Tables["CalibrationRowOperator"].Rows.Count != 0)//If there are operations and conditions for this calibration value..
                    {
                        try{
                        // Operators are matched to their parent by CalibrationRowID, and each
                        // operator then looks up its own conditions.
                        DataTable results1 = myDataSet.Tables["CalibrationRowOperator"].Select("CalibrationRowID = " + row["CalibrationRowID"].ToString()).CopyToDataTable();
                        int k = 0;
                        int numOperations = results1.Rows.Count;
                        calibrationRowObjectArray[j].operations = new calibrationRowOperation[numOperations];
                        foreach (DataRow row2 in results1.Rows)
                        {
                            calibrationRowObjectArray[j].operations[k].operation = Convert.ToString(row2["Operator"]);
                            if (myDataSet.Tables["CalibrationRowCondition"].Rows.Count != 0)//If there are conditions for this operation..
                            {
                                try
                                {
                                    // Conditions are matched by CalibrationRowOperatorID, so each
                                    // operator receives only its own conditions.
                                    DataTable results2 = myDataSet.Tables["CalibrationRowCondition"].Select("CalibrationRowOperatorID = " + row2["CalibrationRowOperatorID"].ToString()).CopyToDataTable();
                                    int l = 0;
                                    int numConditions = results2.Rows.Count;
                                    calibrationRowObjectArray[j].operations[k].conditions = new calibrationRowCondition[numConditions];
                                    foreach (DataRow row3 in results2.Rows)
                                    {
                                        calibrationRowObjectArray[j].operations[k].conditions[l].lnetVar = Convert.ToInt16(row3["LnetVar"]);
                                        calibrationRowObjectArray[j].operations[k].conditions[l].lnetVal = Convert.ToInt16(row3["LnetVaL"]);
                                        calibrationRowObjectArray[j].operations[k].conditions[l].equality = Convert.ToBoolean(row3["Equality"]);
                                        l++;
                                    }
                                }
                                catch (System.InvalidOperationException e)//will throw an exception. No problem. Indicates to code that there is no condition for this variable.
                                {
                                    Console.WriteLine("No calibration row conditions for this specific object");
                                    Console.WriteLine(e.Data);
                                    calibrationRowObjectArray[j].operations[k].conditions = null;
                                }
                            }
                            else
                            {
                                Console.WriteLine("Calibration row conditions table empty!");
                            }
                            k++;
                        }
                        }
                        catch (System.InvalidOperationException e)//will throw an exception. No problem. Indicates to code that there is no condition for this variable.
                        {
                            Console.WriteLine("No calibration row operations for this specific object");
                            Console.WriteLine(e.Data);
                            calibrationRowObjectArray[j].operations = null;
                        }
                    }
                    else
                    {
                        Console.WriteLine("Calibration Row Operations table empty");
                    }
                    j++;
                }
                int p = 0;
                // Overrides keep the order the query returned, because that query has no ORDER BY.
                overridesObjectArray = new overridesObject[myDataSet.Tables["Overrides"].Rows.Count];
                foreach (DataRow row in myDataSet.Tables["Overrides"].Rows)
                {
                    overridesObjectArray[p].minVersion = Convert.ToInt16(row["MinVersion"]);
                    overridesObjectArray[p].applied = false;
                    if (myDataSet.Tables["OverrideAction"].Rows.Count != 0)
                    {
                        try
                        {
                            // Actions are matched by OverrideID. An override without actions gets
                            // a null actions array.
                            DataTable results1 = myDataSet.Tables["OverrideAction"].Select("OverrideID = " + row["OverrideID"].ToString()).CopyToDataTable();
                            int q = 0;
                            int numOverrideActions = results1.Rows.Count;
                            overridesObjectArray[p].actions = new overrideAction[numOverrideActions];
                            foreach (DataRow row2 in results1.Rows)
                            {
                                overridesObjectArray[p].actions[q].lnetVar = Convert.ToInt16(row2["LnetVar"]);
                                overridesObjectArray[p].actions[q].field = row2["Field"].ToString();
                                overridesObjectArray[p].actions[q].fieldVal = row2["FieldVal"].ToString();
                                q++;
                            }
                        }
                        catch (System.InvalidOperationException e)//will throw an exception. No problem. Indicates to code that there is no action for this override.
                        {
                            Console.WriteLine("No override actions for this specific object");
                            Console.WriteLine(e.Data);
                            overridesObjectArray[p].actions = null;
                        }
                    }
                    else
                    {
                        Console.WriteLine("Override Actions table empty");
                    }
                    // Operators are loaded separately from actions, so an override can have either
                    // one without the other.
                    if (myDataSet.Tables["OverrideOperator"].Rows.Count != 0)
                    {
                        try
                        {
                            DataTable results1 = myDataSet.Tables["OverrideOperator"].Select("OverrideID = " + row["OverrideID"].ToString()).CopyToDataTable();
                            int q = 0;
                            int numOperations = results1.Rows.Count;
                            overridesObjectArray[p].operations = new overrideOperation[numOperations];
                            foreach (DataRow row2 in results1.Rows)
                            {
                                overridesObjectArray[p].operations[q].operation = Convert.ToString(row2["Operator"]);
                                if (myDataSet.Tables["OverrideCondition"].Rows.Count != 0)//If there are conditions for this operation..
                                {
                                    try
                                    {
                                        // Conditions are matched by OverrideOperatorID. An
                                        // operator without conditions gets a null conditions
                                        // array.
                                        DataTable results2 = myDataSet.Tables["OverrideCondition"].Select("OverrideOperatorID = " + row2["OverrideOperatorID"].ToString()).CopyToDataTable();
                                        int k = 0;
                                        int numConditions = results2.Rows.Count;
                                        overridesObjectArray[p].operations[q].conditions = new overrideCondition[numConditions];
                                        foreach (DataRow row3 in results2.Rows)
                                        {
                                            overridesObjectArray[p].operations[q].conditions[k].lnetVar = Convert.ToInt16(row3["LnetVar"]);
                                            overridesObjectArray[p].operations[q].conditions[k].lnetVal = Convert.ToInt16(row3["LnetVal"]);
                                            overridesObjectArray[p].operations[q].conditions[k].equality = Convert.ToBoolean(row3["Equality"]);
                                            k++;
                                        }
                                    }
                                    catch (System.InvalidOperationException e)//will throw an exception. No problem. Indicates to code that there is no condition for this variable.
                                    {
                                        Console.WriteLine("No calibration conditions for this specific object");
                                        Console.WriteLine(e.Data);
                                        overridesObjectArray[p].operations[q].conditions = null;
                                    }
                                }
                                else
                                {
                                    Console.WriteLine("Override Conditions table empty");
                                }
                                q++;
                            }
                        }
                        catch (System.InvalidOperationException e)//will throw an exception. No problem. Indicates to code that there is no condition for this variable.
                        {
                            Console.WriteLine("No calibration conditions for this specific object");
                            Console.WriteLine(e.Data);
                            overridesObjectArray[p].operations = null;
                        }
                    }
                    else
                    {
                        Console.WriteLine("No overrides found.");
                    }

                    p++;
                }
            }
            catch (OleDbException e)
            {
                Console.WriteLine("Problem with SQL");
                Console.WriteLine(e.Data.Values);
                myConnection.Close();
                SendDatabaseError();
                return;
            }
            myConnection.Close();
        }

        /// <summary>
        /// Loads the balance rows and their conditions. Rows with no conditions get null, and an
        /// empty condition table leaves every row's condition array null.
        /// </summary>
        public void ImportDataForBalanceView(int controllerModel)
        {
            Console.WriteLine("Connecting To Database");
            string ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + databaseFile;
            OleDbConnection myConnection = new OleDbConnection(ConnectionString);
            try
            {
                myConnection.Open();
            }
            catch (OleDbException open_error)
            {
                Console.WriteLine("Database not found!");
                Console.WriteLine(open_error.Errors);
                SendDatabaseError();
                return;
            }
            OleDbDataAdapter myDataAdapter1 = new OleDbDataAdapter("SELECT * FROM PgmBalance WHERE ControllerID = " + controllerModel.ToString() + " ORDER BY RowNumber", myConnection);

            OleDbDataAdapter myDataAdapter2 = new OleDbDataAdapter("SELECT PgmBalanceCond.ConditionID, PgmBalanceCond.BalanceRowID, PgmBalanceCond.CondVar, PgmBalanceCond.CondVal"
			                                        + " FROM PgmBalance"
						                            + " INNER JOIN PgmBalanceCond"
						                            + " ON PgmBalance.BalanceRowID = PgmBalanceCond.BalanceRowID"
						                            + " WHERE PgmBalance.ControllerID = " + controllerModel.ToString() + " ", myConnection);


            myDataAdapter1.TableMappings.Add("Table", "PgmBalance");
            myDataAdapter2.TableMappings.Add("Table", "PgmBalanceConditions");
            DataSet myDataSet = new DataSet();
            try
            {
                foreach (OleDbDataAdapter adapter in new OleDbDataAdapter[] { myDataAdapter1, myDataAdapter2 })
                {
                    if (adapter.Fill(myDataSet) == 0)
                        Console.WriteLine("The dataset " + adapter.SelectCommand.CommandText + " is empty");
                }
                int j = 0;
                // The array is sized from the row count, so a model without balance rows gets an
                // empty array rather than null.
                pgmBalanceObjectArray = new pgmBalanceObject[myDataSet.Tables["PgmBalance"].Rows.Count];
                foreach (DataRow row in myDataSet.Tables["PgmBalance"].Rows)
                {
                    pgmBalanceObjectArray[j].balanceRowID = Convert.ToInt16(row["BalanceRowID"]);
                    pgmBalanceObjectArray[j].controllerID = Convert.ToInt16(row["ControllerID"]);
                    pgmBalanceObjectArray[j].rowNumber = Convert.ToInt16(row["RowNumber"]);
                    pgmBalanceObjectArray[j].lnetVar = Convert.ToInt16(row["LnetVar"]);
                    if (myDataSet.Tables["PgmBalanceConditions"].Rows.Count != 0)//If there are conditions for the pgm balance row..
                    {
                        try
                        {
                            // Conditions are matched by BalanceRowID. When none match,
                            // CopyToDataTable throws and the catch sets the array to null.
                            DataTable results1 = myDataSet.Tables["PgmBalanceConditions"].Select("BalanceRowID = " + row["BalanceRowID"].ToString()).CopyToDataTable();
                            int k = 0;
                            int numPgmBals = results1.Rows.Count;
                            pgmBalanceObjectArray[j].pgmBalanceConditions = new pgmBalanceCondition[numPgmBals];
                            foreach (DataRow row3 in results1.Rows)
                            {
                                pgmBalanceObjectArray[j].pgmBalanceConditions[k].conditionID = Convert.ToInt16(row3["ConditionID"]);
                                pgmBalanceObjectArray[j].pgmBalanceConditions[k].balanceRowID= Convert.ToInt16(row3["BalanceRowID"]);
                                pgmBalanceObjectArray[j].pgmBalanceConditions[k].condVar = Convert.ToInt16(row3["CondVar"]);
                                pgmBalanceObjectArray[j].pgmBalanceConditions[k].condVal = Convert.ToInt16(row3["CondVal"]);
                                k++;
                            }
                        }
                        catch (System.InvalidOperationException e)//will throw an exception. No problem. Indicates to code that there is no condition for this variable.
                        {
                            Console.WriteLine("No pgm balanace conditions for this specific object");
                            Console.WriteLine(e.Data);
                            pgmBalanceObjectArray[j].pgmBalanceConditions = null;
                        }
                    }
                    else
                    {
                        Console.WriteLine("PgmBalanceConditions table empty");
                    }
                    j++;
                }
            }
            catch (OleDbException e)
            {
                Console.WriteLine("Problem with SQL");
                Console.WriteLine(e.Data.Values);
                myConnection.Close();
                SendDatabaseError();
                return;
            }
            myConnection.Close();
        }

        /// <summary>
        /// Returns the highest EnumStr number found under the matching LnetVar element in the
        /// model's XML file, plus one. It returns 0 if there is none. Element names carry the
        /// number after a 7-character prefix.
        /// </summary>
        private int GetMaxEnums(int lnetVar)
        {
            // Starting at -1 makes the method return 0 when no EnumStr element matches.
            int numEnums = -1;
            int enumValue = 0;
            int tmpLnetVar = 0;
            var readerSettings = new XmlReaderSettings();
            readerSettings.IgnoreWhitespace = true;

            // The path is relative, so it is resolved against the process's current directory and
            // the model number picks the subfolder.
            using (XmlReader reader = XmlReader.Create("data\\controllers\\" + lnetControllerModel.ToString() + "\\LnetInfo.xml", readerSettings))
            {
                while (reader.Read())
                {
                    XmlNodeType nType = reader.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        // Every LnetVar element updates tmpLnetVar, and the EnumStr elements that
                        // follow it are counted toward that variable. For example, "LnetVar12"
                        // gives 12, because "LnetVar" is 7 characters long.
                        if (reader.Name.Contains("LnetVar"))
                        {
                            tmpLnetVar = Convert.ToInt16(reader.Name.Substring(7));
                        }
                        if (reader.Name.Contains("EnumStr") && tmpLnetVar == lnetVar)
                        {
                            // "EnumStr" is also 7 characters long. For example, elements EnumStr0
                            // to EnumStr4 under LnetVar12 give a maximum of 4, and the method
                            // returns 5.
                            enumValue = Convert.ToInt16( reader.Name.Substring(7));
                            if (enumValue > numEnums)
                            {
                                numEnums = enumValue;
                            }
                        }
                    }
                }
                reader.Close();
            }
            return numEnums+1;
        }
    }
}
