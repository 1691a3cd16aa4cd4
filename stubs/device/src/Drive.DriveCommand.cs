// Stand-in for the drive (a device, not rebuilt; see Program.cs). The drive commands (0x50) of the
// motor database: a parameter table written and read by address (the motor DB file's ranges 0-32
// and 40-90, the encoder's mechanism type at 1000 and pitch at 1001), verify and save, the firmware
// version, the encoder resolution (kept at 55 as encoder cycles per motor turn) and the linear
// encoder calibration, whose run (the next move of the axis, watched on a timer) measures the
// feedback step size (56) from its travel.
// Frame: [4] drive command, [5] Data1 (u16), [7] Data2 (i32). A command the drive refuses is
// answered with the command and Data1 complemented, as an object that does not exist is.
using System;
using System.Collections.Generic;
using System.Threading;

namespace DriveStandIn
{
    partial class Drive
    {
        const byte DrvWriteAddr = 1, DrvReadAddr = 2, DrvVerifyDriveParam = 3, DrvVerifyMotorParam = 4,
            DrvSaveDriveParam = 5, DrvSaveMotorParam = 6, DrvEncResolution = 8, DrvVersion = 9, DrvSetCalibration = 15;
        const ushort AddrEncRes = 55, AddrFBStepSize = 56, AddrMechType = 1000, AddrPitch = 1001;
        const int MechRotary = 0, MechLinear = 1, MechRectangular = 2;
        const int MaxEncRes = 12500;
        const int CalibExit = 0, CalibEnter = 1, CalibStart = 3;

        /// <summary>
        /// Encoder cycles per motor turn that the mechanism really gives: its scale is a little
        /// finer than the nominal 1000 nm per cycle on a 10 mm pitch, which the calibration finds.
        /// </summary>
        const double TrueCyclesPerTurn = 10020;

        /// <summary>Firmware date 2021-03-15: year, month, day in 7, 4 and 5 bits from the top.</summary>
        const ushort FirmwareDate = (21 << 9) | (3 << 5) | 15;

        /// <summary>Equipment type 2, script 1, protocol 1, firmware 7, hardware 3 (6, 8, 5, 8, 5 bits from the top).</summary>
        const int VersionWord = (2 << 26) | (1 << 18) | (1 << 13) | (7 << 5) | 3;

        /// <summary>Values at power-on that are not 0: a linear axis of 10 mm pitch with a 1000 nm scale.</summary>
        static readonly Dictionary<ushort, int> InitialParameters = new Dictionary<ushort, int>
        {
            { 0, 6 }, { 2, 0x11 }, { 3, 4 }, { 4, 1800 }, { 5, 5400 }, { 6, 3000 }, { 7, 5000 },
            { 30, 20000 }, { 31, 10 }, { 41, 200 }, { 42, 3000 }, { 60, 70 }, { 61, 85 }, { 70, 560 }, { 71, 180 },
            { AddrEncRes, 10000 }, { AddrMechType, MechLinear }, { AddrPitch, 10000 },
        };

        readonly Dictionary<ushort, int> parameters = NewParameterTable();
        int calibrationMode = CalibExit;
        Timer calibrationWatch;
        bool measuring, runStarted;
        double measuredFrom;
        long runTarget;

        static Dictionary<ushort, int> NewParameterTable()
        {
            var table = new Dictionary<ushort, int>();
            for (ushort address = 0; address <= 90; address++)
            {
                if (address <= 32 || address >= 40)
                {
                    int value;
                    table[address] = InitialParameters.TryGetValue(address, out value) ? value : 0;
                }
            }
            table[AddrMechType] = InitialParameters[AddrMechType];
            table[AddrPitch] = InitialParameters[AddrPitch];
            return table;
        }

        [Command(0x50)]
        Frame DriveCommand(Frame request)
        {
            byte command = request.U8(4);
            ushort address = request.U16(5);
            int value = request.I32(7);
            switch (command)
            {
                case DrvWriteAddr:
                    if (!parameters.ContainsKey(address) || !Allowed(address, value))
                    {
                        return Refuse(request);
                    }
                    parameters[address] = value;
                    return DriveReply(command, address, value);
                case DrvReadAddr:
                    if (!parameters.ContainsKey(address))
                    {
                        return Refuse(request);
                    }
                    return DriveReply(command, address, parameters[address]);
                case DrvVerifyDriveParam:
                case DrvVerifyMotorParam:
                    return DriveReply(command, 0, 0);
                case DrvSaveDriveParam:
                case DrvSaveMotorParam:
                    Log(LogSystem, command == DrvSaveDriveParam ? "[MDB] Drive parameters saved" : "[MDB] Motor parameters saved");
                    return DriveReply(command, 0, 0);
                case DrvEncResolution:
                    long cycles = CyclesPerTurn(value);
                    if (cycles < 1 || cycles > MaxEncRes)
                    {
                        return Refuse(request);
                    }
                    parameters[AddrEncRes] = (int)cycles;
                    Log(LogSystem, string.Format("[MDB] Encoder resolution {0} ({1} cycles/rev)", value, cycles));
                    return DriveReply(command, 0, value);
                case DrvVersion:
                    return DriveReply(command, FirmwareDate, VersionWord);
                case DrvSetCalibration:
                    if ((value == CalibStart && calibrationMode == CalibExit) || (value != CalibStart && value != CalibExit && value != CalibEnter))
                    {
                        return Refuse(request);
                    }
                    StopMeasurement();
                    if (value == CalibStart)
                    {
                        measuring = true;
                        runStarted = false;
                        measuredFrom = position;
                        calibrationWatch = new Timer(state => WatchCalibration(), null, TickMilliseconds, TickMilliseconds);
                    }
                    calibrationMode = value;
                    Log(LogSystem, string.Format("[MDB] Calibration mode {0}", value));
                    return DriveReply(command, 0, value);
                default:
                    return Refuse(request);
            }
        }

        /// <summary>The drive's own limits: the values the encoder conversion rests on; 56 is only measured.</summary>
        bool Allowed(ushort address, int value)
        {
            switch (address)
            {
                case AddrFBStepSize:
                    return false;
                case AddrEncRes:
                    return value >= 1 && value <= MaxEncRes;
                case AddrMechType:
                    return value >= MechRotary && value <= MechRectangular;
                case AddrPitch:
                    return value >= 1;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Encoder cycles per motor turn for a resolution in the user's unit: counts per turn for a
        /// rotary motor, nm per cycle for a linear (pitch in um) or rectangular one.
        /// </summary>
        long CyclesPerTurn(int resolution)
        {
            if (parameters[AddrMechType] == MechRotary)
            {
                return resolution;
            }
            if (resolution <= 0)
            {
                return 0;
            }
            long factor = parameters[AddrMechType] == MechLinear ? 1000 : 50000;
            return parameters[AddrPitch] * factor / resolution;
        }

        /// <summary>
        /// Watches the calibration run: the first move after the start. When it arrives at its
        /// target, the encoder cycles counted over the travel against those the set resolution
        /// expects give the step size, as value/65535; a move stopped on the way measures nothing.
        /// </summary>
        void WatchCalibration()
        {
            lock (sync)
            {
                if (!measuring)
                {
                    return;
                }
                if (moving)
                {
                    runStarted = true;
                    runTarget = target;
                    return;
                }
                if (!runStarted)
                {
                    return;
                }
                if (Math.Round(position) == runTarget && position != measuredFrom)
                {
                    double turns = Math.Abs(position - measuredFrom) / Math.Max(Get("OBJ_REF_RES"), 1);
                    double counted = Math.Floor(turns * TrueCyclesPerTurn);
                    double expected = turns * parameters[AddrEncRes];
                    parameters[AddrFBStepSize] = (int)Math.Round(65535 * counted / expected);
                    Log(LogSystem, string.Format("[MDB] Calibration done: FB step size {0}", parameters[AddrFBStepSize]));
                }
                else
                {
                    Log(LogSystem, "[MDB] Calibration run stopped: nothing measured");
                }
                StopMeasurement();
                calibrationMode = CalibEnter;
            }
        }

        void StopMeasurement()
        {
            measuring = false;
            if (calibrationWatch != null)
            {
                calibrationWatch.Dispose();
                calibrationWatch = null;
            }
        }

        static Frame DriveReply(byte command, ushort data1, int data2)
        {
            return new Frame(0x50).Put(4, command).Put(5, data1).Put(7, data2);
        }

        static Frame Refuse(Frame request)
        {
            return DriveReply((byte)~request.U8(4), NoEcho(request.U16(5)), 0);
        }
    }
}
