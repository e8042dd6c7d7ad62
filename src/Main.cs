/*
 * Drives a laser controller over a gCommunication link: connect opens the link, then finds which
 * device address answers, and the query methods read status, power, frequency, pulse width and
 * interlock state. connect must run first, because it sets the module field that every query sends
 * its command to, and AlarmInfo uses it to pick the command and decode the reply. Each query sends
 * one read command and takes the reply from Delay_Sleep. It parses the payload only when the CRC
 * check passes, and otherwise returns false or 0. The private ref overloads support a second frame
 * format, chosen by bCon_45W, and report read failures as text through the ref argument.
 */
using System;

namespace SelnoZa
{
    public class Main
    {
        /// <summary>
        /// Only connect takes this lock; the query methods use m_gCommunication without it, so
        /// calls made at the same time from other threads are not serialised.
        /// </summary>
        private object bLock = new object();

        /// <summary>
        /// The one transport object for this class; all commands and replies go through it, so
        /// Close here ends the link for every method.
        /// </summary>
        private gCommunication m_gCommunication = new gCommunication();

        /// <summary>
        /// Set by a successful probe in connect, to MainCtrlBoard or ALL. It is the address byte of
        /// every command in the first frame format, and it selects the alarm command and bit layout
        /// in AlarmInfo.
        /// </summary>
        private DataPra.ModuleEnum module;
        /// <summary>
        /// Address byte passed to CombineCmd_Now in the second frame format, used only on the paths
        /// where bCon_45W is true.
        /// </summary>
        private DataPra1.AddrEnum module_45W;
        /// <summary>
        /// Chooses the frame format in the ref overloads: false uses ComReadWrite/Delay_Sleep/CRC,
        /// true uses CombineCmd_Now/Delay_Sleep_45/CRC_45W. connect sets it to false whenever a
        /// probe succeeds.
        /// </summary>
        private bool bCon_45W = false;

        /// <summary>
        /// 激光器IP
        /// </summary>
        public string strIP = "192.168.0.178";

        /// <summary>
        /// 连接
        /// </summary>
        /// <returns></returns>
        public bool connect()
        {
            // Any earlier link is dropped before reconnecting, so calling connect twice does not
            // leave two open connections.
            Close();

            bool bSuccess = false;

            // Selects the transport branch below: 0 for IP, 1 for serial. It is fixed at 0 here.
            int nMode = 0;
            lock (bLock)
            {
                if (nMode == 0)
                {
                    // DataPra.mode and DataPra.bConnect are static, so they publish the link state
                    // outside this instance.
                    DataPra.mode = gCommunication.Mode.IP;
                    // The code treats a null return as success and any returned text as an error
                    // message.
                    string strErr = m_gCommunication.ConnectToServer(gCommunication.Mode.IP, strIP, "4196");
                    if (strErr != null)
                    {
                        DataPra.bConnect = false;
                    }
                    else
                    {
                        DataPra.bConnect = true;
                    }

                    // The probe tries the MainCtrlBoard address first and only then the ALL
                    // address, so a device that answers both is recorded as MainCtrlBoard.
                    DataPra.ModuleEnum probeModule = DataPra.ModuleEnum.ALL;
                    //老设备
                    probeModule = DataPra.ModuleEnum.MainCtrlBoard;
                    // Up to three attempts, stopping at the first reply that passes CRC. With no
                    // reply, each attempt costs the Delay_Sleep wait plus 110 ms of sleeps.
                    for (int i = 0; i < 3; i++)
                    {
                        // The probes run even when ConnectToServer reported an error; in that case
                        // they simply get no valid reply.
                        m_gCommunication.ComReadWrite((Byte)probeModule, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_Red_Switch, null);
                        byte[] feedback = m_gCommunication.Delay_Sleep(500);
                        System.Threading.Thread.Sleep(10);
                        if (feedback != null)
                        {
                            if (m_gCommunication.CRC(feedback))
                            {
                                bSuccess = true;
                                module = probeModule;
                                bCon_45W = false;
                                break;
                            }
                        }
                        System.Threading.Thread.Sleep(100);
                    }

                    // Fallback probe on the ALL address, with the same three-attempt loop, run
                    // only when MainCtrlBoard never gave a valid reply.
                    if (!bSuccess) //新设备
                    {
                        probeModule = DataPra.ModuleEnum.ALL;
                        for (int i = 0; i < 3; i++)
                        {
                            m_gCommunication.ComReadWrite((Byte)probeModule, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_Red_Switch, null);
                            byte[] feedback = m_gCommunication.Delay_Sleep(500);
                            System.Threading.Thread.Sleep(10);
                            if (feedback != null)
                            {
                                if (m_gCommunication.CRC(feedback))
                                {
                                    bSuccess = true;
                                    module = probeModule;
                                    bCon_45W = false;

                                    break;
                                }
                            }
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                }
                else if (nMode == 1)
                {
                    // The serial branch only opens the transport and sends no probe, so bSuccess
                    // stays false and module is left unchanged.
                    DataPra.mode = gCommunication.Mode.COM;
                    string strErr = m_gCommunication.ConnectToServer(gCommunication.Mode.COM, strIP, "4196");
                    if (strErr != null)
                    {
                        DataPra.bConnect = false;
                    }
                    else
                    {
                        DataPra.bConnect = true;
                    }
                }
            }
            // Returns the probe result, not DataPra.bConnect, so the transport can be up while
            // connect returns false.
            return bSuccess;
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            m_gCommunication.Close();
        }

        /// <summary>
        /// 获取内部报警状态
        /// </summary>
        /// <returns></returns>
        public bool AlarmInfo()
        {
            // A missing reply or a failed CRC also returns false, so the caller cannot tell "no
            // alarm" from "no answer".
            bool bAlarm = false;

            // The command depends on the address found by connect. If module is neither value,
            // nothing is sent, but a reply is still read.
            if (module == DataPra.ModuleEnum.MainCtrlBoard)
                m_gCommunication.ComReadWrite((Byte)module, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_MainCtrlBoard_Alarm, null);           //老设备
            else if (module == DataPra.ModuleEnum.ALL)
                m_gCommunication.ComReadWrite((Byte)module, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_Alarm, null);                  //新设备

            System.Threading.Thread.Sleep(10);
            byte[] feedback = m_gCommunication.Delay_Sleep(500);
            if (feedback != null)
            {
                if (m_gCommunication.CRC(feedback))
                {
                    // The payload is feedback[2] - 3 bytes starting at offset 5. For example,
                    // feedback[2] = 11 gives 8 bytes, copied from offsets 5 to 12.
                    byte[] info = new byte[feedback[2] - 3];
                    Buffer.BlockCopy(feedback, 5, info, 0, info.Length);

                    if (module == DataPra.ModuleEnum.MainCtrlBoard)      //老设备
                    {
                        // BitConverter uses the machine byte order, which is little-endian on
                        // common platforms. The MainCtrlBoard layout treats bit 0x02 of the first
                        // 32-bit word as the alarm.
                        UInt32 nInfo = BitConverter.ToUInt32(info, 0);
                        UInt32 nInfo1 = BitConverter.ToUInt32(info, 4);

                        bAlarm = (nInfo & 0x02) != 0;
                    }
                    else if (module == DataPra.ModuleEnum.ALL)           //新设备
                    {
                        UInt32 nInfo = BitConverter.ToUInt32(info, 0);
                        // On the ALL address the alarm holds only when every bit of the E_Stop
                        // flag is set in the first 32-bit word.
                        bAlarm = (((DataPra.AlarmEnum)nInfo & DataPra.AlarmEnum.E_Stop) == DataPra.AlarmEnum.E_Stop);
                    }

                }
            }

            return bAlarm;
        }
        /// <summary>
        /// 获取内部报警状态
        /// </summary>
        /// <returns></returns>
        private bool AlarmInfo(ref string strInfo)
        {
            // The first-format path does the same thing as the public AlarmInfo and leaves strInfo
            // untouched.
            if (!bCon_45W)
            {
                bool bAlarm = false;

                if (module == DataPra.ModuleEnum.MainCtrlBoard)
                    m_gCommunication.ComReadWrite((Byte)module, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_MainCtrlBoard_Alarm, null);           //老设备
                else if (module == DataPra.ModuleEnum.ALL)
                    m_gCommunication.ComReadWrite((Byte)module, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_Alarm, null);                  //新设备

                System.Threading.Thread.Sleep(10);
                byte[] feedback = m_gCommunication.Delay_Sleep(500);
                if (feedback != null)
                {
                    if (m_gCommunication.CRC(feedback))
                    {
                        byte[] info = new byte[feedback[2] - 3];
                        Buffer.BlockCopy(feedback, 5, info, 0, info.Length);

                        if (module == DataPra.ModuleEnum.MainCtrlBoard)      //老设备
                        {
                            UInt32 nInfo = BitConverter.ToUInt32(info, 0);
                            UInt32 nInfo1 = BitConverter.ToUInt32(info, 4);

                            bAlarm = (nInfo & 0x02) != 0;
                        }
                        else if (module == DataPra.ModuleEnum.ALL)           //新设备
                        {
                            UInt32 nInfo = BitConverter.ToUInt32(info, 0);
                            bAlarm = (((DataPra.AlarmEnum)nInfo & DataPra.AlarmEnum.E_Stop) == DataPra.AlarmEnum.E_Stop);
                        }

                    }
                }

                return bAlarm;
            }
            else
            {
                bool bAlarm = false;
                string strAlarmInfo = "急停";

                // The second frame format: the command is built by CombineCmd_Now, and the reply
                // is read by Delay_Sleep_45 and checked by CRC_45W.
                m_gCommunication.CombineCmd_Now((Byte)module_45W, DataPra1.ReadWriteEnum.TX_Read, DataPra1.CmmdEnum.CMD_Alarm_CtrlBoard, null);
                System.Threading.Thread.Sleep(10);
                byte[] feedback = m_gCommunication.Delay_Sleep_45(500);
                if (feedback != null)
                {
                    if (m_gCommunication.CRC_45W(feedback))
                    {
                        // A byte 6 of 0xC1 or 0xC3 is treated as an error reply. strInfo gets
                        // error text and the result stays false.
                        if (feedback[6] == 0xC1 || feedback[6] == 0xC3)
                        {
                            strInfo = "读取返回错误";
                        }
                        else
                        {
                            // The length is big-endian in bytes 4 and 5, and the payload is that
                            // length minus 4, starting at offset 11. For example, 0x00 and 0x08
                            // give 8, so 4 bytes are copied from offsets 11 to 14.
                            int nDataNum = (feedback[4] << 8) + feedback[5];
                            byte[] info = new byte[nDataNum - 4];
                            Buffer.BlockCopy(feedback, 11, info, 0, info.Length);

                            // Only a 4-byte payload is decoded; any other size is reported as a
                            // read error.
                            if (info.Length == 4)
                            {
                                bool bInfo = false;
                                // The bytes are assembled little-endian, with info[0] lowest. For
                                // example, {0x02, 0x00, 0x00, 0x04} gives 0x04000002, which sets
                                // bits 0x02 and 0x04000000.
                                UInt32 nInfo = ((UInt32)info[3] << 24) + ((UInt32)info[2] << 16) + ((UInt32)info[1] << 8) + info[0];
                                // Each of the three tested bits (0x01, 0x02, 0x04000000) on its
                                // own is enough to make the result true.
                                bInfo = ((nInfo & 0x00000001) != 0);
                                if (bInfo)
                                {
                                    strAlarmInfo += "(1)";
                                    bAlarm = true;
                                }
                                bInfo = ((nInfo & 0x00000002) != 0);
                                if (bInfo)
                                {
                                    strAlarmInfo += "(2)";
                                    bAlarm = true;
                                }
                                bInfo = ((nInfo & 0x04000000) != 0);
                                if (bInfo)
                                {
                                    strAlarmInfo += "(面板)";
                                    bAlarm = true;
                                }
                            }
                            else
                            {
                                strInfo = "读取返回错误";
                            }
                        }

                    }
                    else
                    {
                        // A frame that fails CRC_45W is reported through strInfo, and the method
                        // returns false.
                        strInfo = "返回校验错误";
                    }
                }
                else
                {
                    strInfo = "读取返回NULL";
                }

                return bAlarm;
            }
        }

        /// <summary>
        /// 获取激光开启状态
        /// </summary>
        /// <returns></returns>
        public bool LaserOn()
        {
            // Reads the CMD_MST status word; the laser counts as running only when the LaserOn
            // flag is set.
            bool bLaserRunning = false;

            m_gCommunication.ComReadWrite((Byte)module, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_MST, null);
            byte[] feedback = m_gCommunication.Delay_Sleep(500);
            System.Threading.Thread.Sleep(10);
            if (feedback != null)
            {
                if (m_gCommunication.CRC(feedback))
                {
                    byte[] info = new byte[feedback[2] - 3];
                    Buffer.BlockCopy(feedback, 5, info, 0, info.Length);

                    // Only the first two payload bytes are used, as a 16-bit word in machine byte
                    // order.
                    UInt16 wInfo = BitConverter.ToUInt16(info, 0);

                    bLaserRunning = (((DataPra.MST_Enum)wInfo & DataPra.MST_Enum.LaserOn) == DataPra.MST_Enum.LaserOn);
                }
            }

            return bLaserRunning;
        }

        /// <summary>
        /// 获取激光开启状态
        /// </summary>
        /// <returns></returns>
        private bool LaserOn(ref string strInfo)
        {
            // The first-format path matches the public LaserOn and does not write strInfo.
            if (!bCon_45W)
            {
                bool bLaserRunning = false;

                m_gCommunication.ComReadWrite((Byte)module, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_MST, null);
                byte[] feedback = m_gCommunication.Delay_Sleep(500);
                System.Threading.Thread.Sleep(10);
                if (feedback != null)
                {
                    if (m_gCommunication.CRC(feedback))
                    {
                        byte[] info = new byte[feedback[2] - 3];
                        Buffer.BlockCopy(feedback, 5, info, 0, info.Length);

                        UInt16 wInfo = BitConverter.ToUInt16(info, 0);

                        bLaserRunning = ((DataPra.MST_Enum)wInfo & DataPra.MST_Enum.LaserOn) == DataPra.MST_Enum.LaserOn;
                    }
                }

                return bLaserRunning;
            }
            else
            {
                bool bLaserRunning = false;

                m_gCommunication.CombineCmd_Now((Byte)module_45W, DataPra1.ReadWriteEnum.TX_Read, DataPra1.CmmdEnum.CMD_MST, null);
                System.Threading.Thread.Sleep(10);
                byte[] feedback = m_gCommunication.Delay_Sleep_45(500);
                if (feedback != null)
                {
                    if (m_gCommunication.CRC_45W(feedback))
                    {
                        if (feedback[6] == 0xC1 || feedback[6] == 0xC3)
                        {
                            strInfo = "读取返回错误";
                        }
                        else
                        {
                            int nDataNum = (feedback[4] << 8) + feedback[5];
                            byte[] info = new byte[nDataNum - 4];
                            Buffer.BlockCopy(feedback, 11, info, 0, info.Length);

                            if (info.Length == 4)
                            {
                                // The second format carries a 32-bit status word, which is tested
                                // against the same MST_Enum LaserOn flag.
                                UInt32 nInfo = ((UInt32)info[3] << 24) + ((UInt32)info[2] << 16) + ((UInt32)info[1] << 8) + info[0];
                                bLaserRunning = (((DataPra.MST_Enum)nInfo & DataPra.MST_Enum.LaserOn) == DataPra.MST_Enum.LaserOn);
                            }
                            else
                            {
                                strInfo = "读取返回错误";
                            }
                        }

                    }
                    else
                    {
                        strInfo = "读取返回校验错误";
                    }
                }
                else
                {
                    strInfo = "读取返回NULL";
                }

                return bLaserRunning;
            }
        }

        /// <summary>
        /// 获取功率
        /// </summary>
        /// <returns></returns>
        private int GetPout()
        {
            // Returns 0 when there is no reply or the CRC fails, the same value as a real reading
            // of zero.
            int nPout = 0;

            m_gCommunication.ComReadWrite((Byte)module, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_Pout, null);
            byte[] feedback = m_gCommunication.Delay_Sleep(500);
            System.Threading.Thread.Sleep(10);
            if (feedback != null)
            {
                if (m_gCommunication.CRC(feedback))
                {
                    byte[] info = new byte[feedback[2] - 3];
                    Buffer.BlockCopy(feedback, 5, info, 0, info.Length);

                    // Only the first payload byte is used, so the result is between 0 and 255.
                    nPout = info[0];
                }
            }

            return nPout;
        }

        /// <summary>
        /// 获取频率
        /// </summary>
        /// <returns></returns>
        private int GetFREQ()
        {
            int nFREQ = 0;

            m_gCommunication.ComReadWrite((Byte)module, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_SIM_MOD_FREQ, null);
            byte[] feedback = m_gCommunication.Delay_Sleep(500);
            System.Threading.Thread.Sleep(10);
            if (feedback != null)
            {
                if (m_gCommunication.CRC(feedback))
                {
                    byte[] info = new byte[feedback[2] - 3];
                    Buffer.BlockCopy(feedback, 5, info, 0, info.Length);

                    // A little-endian 16-bit value; for example, info[0] = 0xE8 and info[1] = 0x03
                    // give 232 + 3 * 256 = 1000.
                    nFREQ = info[0] + info[1] * 256;
                }
            }

            return nFREQ;
        }

        /// <summary>
        /// 获取脉宽
        /// </summary>
        /// <returns></returns>
        private int GetPW()
        {
            int pw = 0;

            m_gCommunication.ComReadWrite((Byte)module, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_SIM_MOD_PW, null);
            byte[] feedback = m_gCommunication.Delay_Sleep(500);
            System.Threading.Thread.Sleep(10);
            if (feedback != null)
            {
                if (m_gCommunication.CRC(feedback))
                {
                    byte[] info = new byte[feedback[2] - 3];
                    Buffer.BlockCopy(feedback, 5, info, 0, info.Length);

                    // Decoded in the same two-byte little-endian way as the frequency; for
                    // example, 0x64 and 0x00 give 100.
                    pw = info[0] + info[1] * 256;
                }
            }

            return pw;
        }

        /// <summary>
        /// 获取互锁状态
        /// </summary>
        /// <returns></returns>
        public bool GetPWM(ref string strPWM_Info)
        {
            // strInfo starts as the label text and only gains a suffix when an interlock is open,
            // so the caller always receives text, even after a failed read.
            bool bPWM = false;
            string strInfo = "互锁";

            m_gCommunication.ComReadWrite((Byte)module, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_MST2, null);
            byte[] feedback = m_gCommunication.Delay_Sleep(500);
            System.Threading.Thread.Sleep(10);
            if (feedback != null)
            {
                if (m_gCommunication.CRC(feedback))
                {
                    byte[] info = new byte[feedback[2] - 3];
                    Buffer.BlockCopy(feedback, 5, info, 0, info.Length);

                    UInt16 wInfo = BitConverter.ToUInt16(info, 0);

                    // A cleared SafeLock flag means that interlock is open, so the alarm logic
                    // below tests for flags that are not set.
                    bool bInfo1 = (((DataPra.MST2_Enum)wInfo & DataPra.MST2_Enum.SafeLock1) == DataPra.MST2_Enum.SafeLock1);
                    bool bInfo2 = (((DataPra.MST2_Enum)wInfo & DataPra.MST2_Enum.SafeLock2) == DataPra.MST2_Enum.SafeLock2);

                    // The case where both flags are clear is checked first; in the other order it
                    // would be reported as only (1).
                    if (!bInfo1 && !bInfo2)
                    {
                        strInfo += "(1+2)";
                        bPWM = true;
                    }
                    else if (!bInfo1)
                    {
                        strInfo += "(1)";
                        bPWM = true;
                    }
                    else if (!bInfo2)
                    {
                        strInfo += "(2)";
                        bPWM = true;
                    }
                }
            }

            // strPWM_Info is written on every path, including when there is no reply or the CRC
            // fails.
            strPWM_Info = strInfo;

            return bPWM;
        }

        /// <summary>
        /// 光闸气压
        /// </summary>
        /// <returns></returns>
        public bool getGeneralAlarm()
        {
            bool bAlarm = false;

            // Uses the same CMD_MST status word as LaserOn, but tests the Warning flag instead.
            m_gCommunication.ComReadWrite((Byte)module, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_MST, null);
            byte[] feedback = m_gCommunication.Delay_Sleep(500);
            System.Threading.Thread.Sleep(10);
            if (feedback != null)
            {
                if (m_gCommunication.CRC(feedback))
                {
                    byte[] info = new byte[feedback[2] - 3];
                    Buffer.BlockCopy(feedback, 5, info, 0, info.Length);

                    UInt16 wInfo = BitConverter.ToUInt16(info, 0);

                    bAlarm = (((DataPra.MST_Enum)wInfo & DataPra.MST_Enum.Warning) == DataPra.MST_Enum.Warning);
                }
            }

            return bAlarm;
        }

        /// <summary>
        /// 光闸气压
        /// </summary>
        /// <returns></returns>
        private bool getGeneralAlarm(ref string strInfo)
        {
            // The first-format path matches the public getGeneralAlarm and does not write strInfo.
            if (!bCon_45W)
            {
                bool bAlarm = false;

                m_gCommunication.ComReadWrite((Byte)module, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_MST, null);
                byte[] feedback = m_gCommunication.Delay_Sleep(500);
                System.Threading.Thread.Sleep(10);
                if (feedback != null)
                {
                    if (m_gCommunication.CRC(feedback))
                    {
                        byte[] info = new byte[feedback[2] - 3];
                        Buffer.BlockCopy(feedback, 5, info, 0, info.Length);

                        UInt16 wInfo = BitConverter.ToUInt16(info, 0);

                        bAlarm = (((DataPra.MST_Enum)wInfo & DataPra.MST_Enum.Warning) == DataPra.MST_Enum.Warning);
                    }
                }

                return bAlarm;
            }
            else
            {
                bool bAlarm = false;

                m_gCommunication.CombineCmd_Now((Byte)module_45W, DataPra1.ReadWriteEnum.TX_Read, DataPra1.CmmdEnum.CMD_MST, null);
                System.Threading.Thread.Sleep(10);
                byte[] feedback = m_gCommunication.Delay_Sleep_45(500);
                if (feedback != null)
                {
                    if (m_gCommunication.CRC_45W(feedback))
                    {
                        if (feedback[6] == 0xC1 || feedback[6] == 0xC3)
                        {
                            strInfo = "读取返回错误";
                        }
                        else
                        {
                            int nDataNum = (feedback[4] << 8) + feedback[5];
                            byte[] info = new byte[nDataNum - 4];
                            Buffer.BlockCopy(feedback, 11, info, 0, info.Length);

                            if (info.Length == 4)
                            {
                                UInt32 nInfo = ((UInt32)info[3] << 24) + ((UInt32)info[2] << 16) + ((UInt32)info[1] << 8) + info[0];
                                bAlarm = (((DataPra.MST_Enum)nInfo & DataPra.MST_Enum.Warning) == DataPra.MST_Enum.Warning);
                            }
                            else
                            {
                                strInfo = "读取返回错误";
                            }
                        }

                    }
                    else
                    {
                        strInfo = "读取返回校验错误";
                    }
                }
                else
                {
                    strInfo = "读取返回NULL";
                }

                return bAlarm;
            }
        }

        /// <summary>
        /// 获取互锁状态
        /// </summary>
        /// <returns></returns>
        private bool GetPWM_45W(ref string strPWM_Info)
        {
            // The first-format path repeats GetPWM: it reads CMD_MST2 and always writes the
            // label-based text.
            if (!bCon_45W)
            {
                bool bPWM = false;
                string strInfo = "互锁";

                m_gCommunication.ComReadWrite((Byte)module, DataPra.ReadWriteEnum.Read, DataPra.ComAdr.CMD_MST2, null);
                byte[] feedback = m_gCommunication.Delay_Sleep(500);
                System.Threading.Thread.Sleep(10);
                if (feedback != null)
                {
                    if (m_gCommunication.CRC(feedback))
                    {
                        byte[] info = new byte[feedback[2] - 3];
                        Buffer.BlockCopy(feedback, 5, info, 0, info.Length);

                        UInt16 wInfo = BitConverter.ToUInt16(info, 0);

                        bool bInfo1 = (((DataPra.MST2_Enum)wInfo & DataPra.MST2_Enum.SafeLock1) == DataPra.MST2_Enum.SafeLock1);
                        bool bInfo2 = (((DataPra.MST2_Enum)wInfo & DataPra.MST2_Enum.SafeLock2) == DataPra.MST2_Enum.SafeLock2);

                        if (!bInfo1 && !bInfo2)
                        {
                            strInfo += "(1+2)";
                            bPWM = true;
                        }
                        else if (!bInfo1)
                        {
                            strInfo += "(1)";
                            bPWM = true;
                        }
                        else if (!bInfo2)
                        {
                            strInfo += "(2)";
                            bPWM = true;
                        }
                    }
                }

                strPWM_Info = strInfo;

                return bPWM;
            }
            else
            {
                bool bPWM = false;
                string strInfo = "互锁";

                // The second-format path reads the CMD_MST status word and tests the SafeLock
                // flags of MST_Enum on its 32-bit value.
                m_gCommunication.CombineCmd_Now((Byte)module_45W, DataPra1.ReadWriteEnum.TX_Read, DataPra1.CmmdEnum.CMD_MST, null);
                System.Threading.Thread.Sleep(10);
                byte[] feedback = m_gCommunication.Delay_Sleep_45(500);
                if (feedback != null)
                {
                    if (m_gCommunication.CRC_45W(feedback))
                    {
                        if (feedback[6] == 0xC1 || feedback[6] == 0xC3)
                        {
                            // On this path strPWM_Info gets error text instead of the label, and
                            // the result stays false.
                            strPWM_Info = "读取返回错误";
                        }
                        else
                        {
                            int nDataNum = (feedback[4] << 8) + feedback[5];
                            byte[] info = new byte[nDataNum - 4];
                            Buffer.BlockCopy(feedback, 11, info, 0, info.Length);

                            if (info.Length == 4)
                            {
                                UInt32 nInfo = ((UInt32)info[3] << 24) + ((UInt32)info[2] << 16) + ((UInt32)info[1] << 8) + info[0];

                                bool bInfo1 = (((DataPra.MST_Enum)nInfo & DataPra.MST_Enum.SafeLock1) == DataPra.MST_Enum.SafeLock1);
                                bool bInfo2 = (((DataPra.MST_Enum)nInfo & DataPra.MST_Enum.SafeLock2) == DataPra.MST_Enum.SafeLock2);

                                if (!bInfo1 && !bInfo2)
                                {
                                    strInfo += "(1+2)";
                                    bPWM = true;
                                }
                                else if (!bInfo1)
                                {
                                    strInfo += "(1)";
                                    bPWM = true;
                                }
                                else if (!bInfo2)
                                {
                                    strInfo += "(2)";
                                    bPWM = true;
                                }

                                // The label and suffix are written only after a valid 4-byte
                                // payload; the failure branches overwrite strPWM_Info with error
                                // text instead.
                                strPWM_Info = strInfo;
                            }
                            else
                            {
                                strPWM_Info = "读取返回错误";
                            }
                        }

                    }
                    else
                    {
                        strPWM_Info = "读取返回校验错误";
                    }
                }
                else
                {
                    strPWM_Info = "读取返回NULL";
                }

                return bPWM;
            }
        }

        /// <summary>
        /// 获取激光连接状态
        /// </summary>
        /// <returns></returns>
        public bool getConStatus()
        {
            // A failed ping returns false at once, without sending any command.
            if (!m_gCommunication.getPing())
            {
                return false;
            }

            // The return value is discarded; the call only sends an alarm query and reads its
            // reply before getStatus is read.
            AlarmInfo();

            return m_gCommunication.getStatus();
        }
    }
}
