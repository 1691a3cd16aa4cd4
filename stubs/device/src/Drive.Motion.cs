// Stand-in for the drive (a device, not rebuilt; see Program.cs). The axis: the commands written
// to OBJ_COMMAND (servo on/off, stops, alarm reset, moves, jog, homing, push, clears) and the motion
// they start, simulated on a 10 ms timer with a trapezoidal speed profile. Status bits, positions,
// speed and the homing/push status words are computed from this state when they are read; the
// bit numbers come from the Bit comments of the objects XML.
using System;
using System.Threading;

namespace DriveStandIn
{
    partial class Drive
    {
        const int CmdSlowStop = 34, CmdQuickStop = 35, CmdTorqueDisable = 36, CmdTorqueEnable = 37, CmdAlarmReset = 38,
            CmdClearPosition = 39, CmdErrorLogClear = 49, CmdLifetime2Reset = 51, CmdLifetimeClear = 52, CmdStoAck = 53,
            CmdAbsolute = 257, CmdIncremental = 258, CmdPushStop = 338, CmdPushHold = 340, CmdHoming = 1537;

        const int TickMilliseconds = 10;
        const double FollowingSeconds = 0.002;  // the actual position trails the command by 2 ms of travel
        const int OriginWindow = 100;           // pulses each side of the origin sensor where it reads on

        Timer ticker;
        double lastTick;
        double position, velocity, speed, accel, decel, startSpeed;
        long target;
        int direction = 1;
        int limitHit;                           // +1/-1: the running move ends on a software limit
        bool moving, stopping, torque, alarm, safety;
        string phase = "Motion Const";
        Action arrived;                         // the next step of a homing or push when its move ends
        int errorCode, warningCode, homingStatus, pushStatus;
        long originAt = -2500;                  // where the origin sensor sits in the position count
        double turns;                           // travel not yet counted by the rotation counters

        void StartMotion()
        {
            Obj("OBJ_STATUS").Live = Status;
            Obj("OBJ_CUR_POS").Live = () => (int)Math.Round(position);
            Obj("OBJ_ACT_POS").Live = () => (int)Math.Round(position - velocity * FollowingSeconds);
            Obj("OBJ_POS_ERR").Live = () => (int)Math.Round(position) - (int)Math.Round(position - velocity * FollowingSeconds);
            Obj("OBJ_CUR_VEL").Live = () => (int)Math.Round(velocity);
            Obj("OBJ_ERR_CODE").Live = () => errorCode;
            Obj("OBJ_WARN_CODE").Live = () => warningCode;
            Obj("OBJ_HP_STATUS").Live = () => homingStatus;
            Obj("OBJ_PP_STATUS").Live = () => pushStatus;
            Obj("OBJ_GINPUT").Live = () => Get("OBJ_GOUTPUT") & 0x3F;  // inputs 1-6 are wired back from outputs 1-6
            Obj("OBJ_POR_TIME1").Live = () => Seconds;
            // The run-time counters hold their value at power-on (or minus the seconds at a clear).
            DeviceObject runTime = Obj("OBJ_LTR_TIME1"), runTime2 = Obj("OBJ_LTR2_TIME1");
            runTime.Live = () => runTime.Value + Seconds;
            runTime2.Live = () => runTime2.Value + Seconds;

            lastTick = clock.Elapsed.TotalSeconds;
            ticker = new Timer(state => Tick(), null, TickMilliseconds, TickMilliseconds);
        }

        int Status()
        {
            DeviceObject o = Obj("OBJ_STATUS");
            long at = (long)Math.Round(position);
            long resolution = Math.Max(Get("OBJ_REF_RES"), 100);
            long inTurn = ((at % resolution) + resolution) % resolution;
            DeviceObject limits = Obj("OBJ_TARGET_POS");
            return Flag(o, "Alarm", alarm) | Flag(o, "Warning", warningCode != 0)
                | Flag(o, "Origin Sensor", Math.Abs(at - originAt) <= OriginWindow)
                | Flag(o, "Z Pulse", inTurn < resolution / 100)
                | Flag(o, "Torque Enabled", torque) | Flag(o, "Drive Servo On", torque)
                | Flag(o, "Slow Stop", stopping) | Flag(o, "Quick Stop", safety)
                | Flag(o, "In-Position", torque && !moving)
                | Flag(o, "Motioning", moving)
                | Flag(o, "Motion Dir", moving && direction > 0)  // set while moving in the + direction
                | Flag(o, phase, moving)
                | Flag(o, "S/W +Limit", at >= limits.Max) | Flag(o, "S/W -Limit", at <= limits.Min)
                | Flag(o, "Safety Activated", safety)
                | Flag(o, "Ext. Ready", !alarm && !safety);
        }

        /// <summary>A write of OBJ_COMMAND: runs the command if the axis's state allows it.</summary>
        Result Execute(int command)
        {
            switch (command)
            {
                case CmdTorqueEnable:
                    if (alarm)
                    {
                        return Result.AlarmOn;
                    }
                    if (safety)
                    {
                        return Result.RunFail;
                    }
                    if (!torque)
                    {
                        torque = true;
                        Log(LogSystem, "[BASE] Servo ON");
                    }
                    return Result.Ok;
                case CmdTorqueDisable:
                    Halt();
                    if (torque)
                    {
                        torque = false;
                        Log(LogSystem, "[BASE] Servo OFF");
                    }
                    return Result.Ok;
                case CmdAlarmReset:
                    if (alarm || warningCode != 0)
                    {
                        Log(LogSystem, "[BASE] Alarm Reset");
                    }
                    alarm = false;
                    errorCode = 0;
                    warningCode = 0;
                    return Result.Ok;
                case CmdSlowStop:
                    if (moving)
                    {
                        stopping = true;
                    }
                    else
                    {
                        EndProcedures();
                    }
                    return Result.Ok;
                case CmdQuickStop:
                    safety = true;
                    RaiseAlarm("Emergency Stop");
                    return Result.Ok;
                case CmdClearPosition:
                    if (moving)
                    {
                        return Result.RunFail;
                    }
                    Shift((long)Math.Round(position));
                    return Result.Ok;
                case CmdErrorLogClear:
                    errors.Clear();
                    warnings.Clear();
                    return Result.Ok;
                case CmdLifetime2Reset:
                    ClearLifetime("OBJ_LTR2_TIME1", "OBJ_LTR2_ROT1");
                    return Result.Ok;
                case CmdLifetimeClear:
                    ClearLifetime("OBJ_LTR_TIME1", "OBJ_LTR_ROT1");
                    return Result.Ok;
                case CmdStoAck:
                    if (safety)
                    {
                        safety = false;
                        Log(LogSystem, "[BASE] Safety acknowledged");
                    }
                    return Result.Ok;
                case CmdAbsolute:
                case CmdIncremental:
                    Result allowed = CanMove("Position");
                    if (allowed == Result.Ok)
                    {
                        long from = command == CmdAbsolute ? 0 : moving ? target : (long)Math.Round(position);
                        Move(from + Get("OBJ_TARGET_POS"), Get("OBJ_MOVE_SPD"), Get("OBJ_POS_ACCR"), Get("OBJ_POS_DECR"), null);
                    }
                    return allowed;
                case CmdPushStop:
                case CmdPushHold:
                    return StartPush(command == CmdPushHold);
                case CmdHoming:
                    return StartHoming();
                default:
                    return Result.UnknownCommand;
            }
        }

        Result CanMove(string mode)
        {
            if (alarm)
            {
                return Result.AlarmOn;
            }
            if (!torque)
            {
                return Result.TorqueDisabled;
            }
            if (Get("OBJ_MODE_OP") != Obj("OBJ_MODE_OP").Values[mode])
            {
                return Result.IncorrectOpMode;
            }
            if (arrived != null || PushBusy)
            {
                return Result.OverrideFail;     // a homing or push runs or holds: stop it first
            }
            if (Get("OBJ_MOVE_SPD") < Get("OBJ_START_SPD"))
            {
                return Result.WrongSpeed;
            }
            return Result.Ok;
        }

        Result StartHoming()
        {
            Result allowed = CanMove("Homing");
            if (allowed != Result.Ok)
            {
                return allowed;
            }
            DeviceObject status = Obj("OBJ_HP_STATUS");
            homingStatus = Flag(status, "Homing is in progress", true);
            Log(LogDebug, "[HOME] Level:1");
            Log(LogDebug, "[HOME] Level:2");
            Move(originAt, Get("OBJ_HOME_MOVE"), Get("OBJ_HOME_ACCR"), Get("OBJ_HOME_ACCR"), () =>
            {
                Log(LogDebug, "[HOME] Level:11");
                Shift(originAt);
                Log(LogDebug, "[HOME] Level:28");
                homingStatus = Flag(status, "Home was found", true);
                Log(LogSystem, "[HOME] Level:35");
            });
            return Result.Ok;
        }

        /// <summary>
        /// Push: moves to the target, where the load is met ("Detected"). The stopping push then
        /// draws back by OBJ_PPS_PULLBACK and ends; the holding push keeps pressing until a stop.
        /// </summary>
        Result StartPush(bool hold)
        {
            Result allowed = CanMove("Position");
            if (allowed != Result.Ok)
            {
                return allowed;
            }
            DeviceObject status = Obj("OBJ_PP_STATUS");
            int busy = Flag(status, "Push Busy", true);
            pushStatus = busy;
            Log(LogDebug, "[PUSH] Level:1");
            Log(LogDebug, "[PUSH] Level:3");
            int spd = Get("OBJ_MOVE_SPD"), acc = Get("OBJ_POS_ACCR"), dec = Get("OBJ_POS_DECR");
            Move(Get("OBJ_TARGET_POS"), spd, acc, dec, () =>
            {
                Log(LogDebug, "[PUSH] Level:6");
                pushStatus |= Flag(status, "Detected", true);
                Log(LogDebug, "[PUSH] Level:7");
                if (hold)
                {
                    Log(LogDebug, "[PUSH] Level:8");
                    return;
                }
                Action finish = () =>
                {
                    pushStatus &= ~busy;
                    Log(LogSystem, "[PUSH] Level:18");
                };
                int back = Get("OBJ_PPS_PULLBACK");
                if (back > 0)
                {
                    Log(LogDebug, "[PUSH] Level:11");
                    Move(target - direction * back, spd, acc, dec, finish);
                }
                else
                {
                    finish();
                }
            });
            return Result.Ok;
        }

        void Move(long to, int moveSpeed, int acceleration, int deceleration, Action then)
        {
            DeviceObject limits = Obj("OBJ_TARGET_POS");
            limitHit = to >= limits.Max ? 1 : to <= limits.Min ? -1 : 0;
            target = Math.Max(limits.Min, Math.Min(limits.Max, to));
            int newDirection = target >= position ? 1 : -1;
            if (!moving || newDirection != direction)
            {
                velocity = 0;
            }
            direction = newDirection;
            speed = moveSpeed;
            accel = acceleration;
            decel = deceleration;
            startSpeed = Math.Min(Get("OBJ_START_SPD"), moveSpeed);
            arrived = then;
            moving = true;
            stopping = false;
            phase = "Motion Accel";
        }

        void Tick()
        {
            lock (sync)
            {
                double now = clock.Elapsed.TotalSeconds;
                double dt = now - lastTick;
                lastTick = now;
                if (moving)
                {
                    Step(dt);
                }
            }
        }

        /// <summary>One step of the trapezoidal profile: accelerate, cruise, brake to the target.</summary>
        void Step(double dt)
        {
            double togo = Math.Abs(target - position);
            double v = Math.Abs(velocity);
            double braking = Math.Sqrt(2 * decel * togo);
            if (stopping)
            {
                v = Math.Max(v - decel * dt, 0);
                phase = "Motion Decel";
            }
            else if (v >= braking)
            {
                v = Math.Max(Math.Min(v - decel * dt, braking), Math.Min(startSpeed, braking));
                phase = "Motion Decel";
            }
            else if (v < speed)
            {
                v = Math.Min(Math.Max(v, startSpeed) + accel * dt, speed);
                phase = "Motion Accel";
            }
            else
            {
                v = speed;
                phase = "Motion Const";
            }
            double travel = Math.Min(v * dt, togo);
            Count(travel);
            if (!stopping && togo <= v * dt + 1)
            {
                position = target;
                velocity = 0;
                moving = false;
                if (limitHit != 0)
                {
                    RaiseWarning("S/W Limit Detected");
                }
                Action next = arrived;
                arrived = null;
                if (next != null)
                {
                    next();
                }
            }
            else if (stopping && v == 0)
            {
                Halt();
                Log(LogSystem, "[BASE] Stopped");
            }
            else
            {
                position += direction * travel;
                velocity = direction * v;
            }
        }

        /// <summary>Counts the travel into the lifetime rotation counters.</summary>
        void Count(double travel)
        {
            turns += travel / Math.Max(Get("OBJ_REF_RES"), 1);
            int whole = (int)turns;
            if (whole > 0)
            {
                turns -= whole;
                Obj("OBJ_LTR_ROT1").Value += whole;
                Obj("OBJ_LTR2_ROT1").Value += whole;
            }
        }

        /// <summary>Stops the axis where it is (quick stop, servo off, alarm) and ends a homing or push.</summary>
        void Halt()
        {
            moving = false;
            stopping = false;
            velocity = 0;
            target = (long)Math.Round(position);
            EndProcedures();
        }

        void EndProcedures()
        {
            arrived = null;
            if ((homingStatus & Flag(Obj("OBJ_HP_STATUS"), "Homing is in progress", true)) != 0)
            {
                homingStatus = 0;
                Log(LogDebug, "[HOME] Level:34");
            }
            if (PushBusy)
            {
                pushStatus &= ~Flag(Obj("OBJ_PP_STATUS"), "Push Busy", true);
                Log(LogDebug, "[PUSH] Level:10");
            }
        }

        bool PushBusy
        {
            get { return (pushStatus & Flag(Obj("OBJ_PP_STATUS"), "Push Busy", true)) != 0; }
        }

        /// <summary>Makes the given position the new zero (clear position, home found).</summary>
        void Shift(long by)
        {
            position -= by;
            target -= by;
            originAt -= by;
            Log(LogSystem, "[BASE] Position cleared");
        }

        void ClearLifetime(string time, string rotations)
        {
            Obj(time).Value = -Seconds;
            Obj(rotations).Value = 0;
            SaveLifetime(Obj(time));
            SaveLifetime(Obj(rotations));
            Log(LogSystem, "[BASE] Lifetime record cleared");
        }
    }
}
