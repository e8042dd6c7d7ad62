/*
 * Defines the codes for the longer frame that gCommunication.CombineCmd_Now builds and CRC_45W
 * checks with CRC-16/Modbus. ReadWriteEnum fills byte 6, AddrEnum supplies a value for the address
 * byte, and CmmdEnum supplies the 16-bit command, which is split into bytes 7 and 8, high byte
 * first. Alarm_CtrlBoard_Enum lists bit positions within the control board alarm value rather than
 * masks. The class holds no state; the empty constructor adds nothing beyond the nested enums.
 */
using System.Windows.Forms;

namespace SelnoZa
{
    public class DataPra1
    {
        public DataPra1()
        {        }
        //数据包类型
        /// <summary>
        /// 读写标志位
        /// </summary>
        public enum ReadWriteEnum
        {
            /// <summary>
            /// Each RX code is its TX code with the top bit 0x80 set: TX_Read 0x01 pairs with
            /// RX_Read 0x81, and TX_Write 0x03 pairs with RX_Write 0x83. TX_MultiRead 0x02 has no
            /// RX partner here. The value is sent as byte 6 through Convert.ToByte, so every member
            /// must stay below 256.
            /// </summary>
            TX_Read = 0x01,
            TX_Write = 0x03,
            RX_Read = 0x81,
            RX_Write = 0x83,
            TX_MultiRead = 0x02
        }

        /// <summary>
        /// 地址域
        /// </summary>
        public enum AddrEnum
        {
            /// <summary>
            /// 208 is 0xD0, which fits the single address byte; CombineCmd_Now takes the address as
            /// a plain byte, so this member needs a cast there.
            /// </summary>
            MFSC = 208,
        }

        /// <summary>
        /// 主控板报警位
        /// </summary>
        public enum Alarm_CtrlBoard_Enum
        {
            /// <summary>
            /// These numbers are bit indexes, not masks, so the mask for a member is 1 &lt;&lt;
            /// value: WaterFlow 2 gives 0x4 and PumpT 30 gives 0x40000000. Indexes 8, 18, 21, 23
            /// and 24 have no member, and the highest index, 30, still fits a 32-bit value.
            /// </summary>
            Ex_E_Stop1 = 0,
            Ex_E_Stop2 = 1,
            WaterFlow = 2,
            Expired = 3,
            RTC_Lock = 4,
            ForwardLight1 = 5,
            ForwardLight2 = 6,
            ForwardLight3 = 7,
            Fwd_LockFlag = 9,
            UltraStrongReturnLight = 10,
            ReturnLight = 11,
            Bwd_LockFlag = 12,
            QBH_Install = 13,
            QBH_Temp = 14,
            QBHT_LockFlag = 15,
            CPST1 = 16,
            CPST2 = 17,
            CombinerT1 = 19,
            CombinerT2 = 20,
            PS_Alarm = 22,
            LowTemp = 25,
            Panel_E_Stop = 26,
            Refrigeration_System_COMM = 27,
            WBT = 28,
            PS_COMM = 29,
            PumpT = 30,
        }

        /// <summary>
        /// 命令
        /// </summary>
        public enum CmmdEnum
        {
            /// <summary>
            /// CombineCmd_Now sends every code as two bytes, high then low, computed as value / 256
            /// and value % 256, so members must stay within 0 to 0xFFFF. This one goes out as 0xDF,
            /// 0x00.
            /// </summary>
            CMD_Multiple_Instructions = 0xDF00,                                             //多指令帧
            /// <summary>
            /// The small codes from 3 to 12 are written in decimal and go out with a zero high
            /// byte; for example CMD_PN 3 becomes 0x00, 0x03. Hex and decimal literals are mixed
            /// throughout this enum, so compare values, not spelling, when adding a code.
            /// </summary>
            CMD_PN = 3,                                                                     //型号
            CMD_SN = 4,                                                                     //序列号
            CMD_MachineType = 5,                                                            //机型
            CMD_MCU_Version = 6,                                                            //MCU 版本  
            CMD_FPGA_Version = 0x2C,                                                        //FPGA版本
            CMD_Hardware_Version = 7,                                                       //硬件版本
            CMD_Production_Date = 8,                                                        //生产日期
            CMD_Machine_Date = 9,                                                           //机器 日期
            CMD_Machine_Time = 10,                                                          //机器 时间
            CMD_ExpiryDate = 11,                                                            //到期日期                                        
            CMD_Language = 12,                                                              //语言
            CMD_Time_Summary_Total = 49,                                                    //时间总结：运行的总时间
            CMD_Time_Summary_ThisTime = 50,                                                 //时间总结：运行的单次时间
            /// <summary>
            /// Supply-wide information also sits in the one-byte range: the count is at 0x01, and
            /// the serial number through the voltage limits run from 0x40 to 0x46.
            /// </summary>
            CMD_PS_Count = 0x01,                                                            //整流模块数量
            CMD_PS_SN = 0x40,                                                               //整流模块序列号
            CMD_PS_Type = 0x41,                                                             //整流模块类型
            CMD_PS_Version = 0x42,                                                          //整流模块Version
            CMD_PS_Rated_Volt_Curr = 0x43,                                                  //整流模块额定电压电流
            CMD_PS_Production_Date = 0x44,                                                  //整流模块生产日期
            CMD_PS_OutputVolt_Max = 0x45,                                                   //整流模块输出电压上限
            CMD_PS_OutputVolt_Min = 0x46,                                                   //整流模块输出电压下限
            CMD_Manufacturer_User_Account = 54,                                             //厂家用户账户
            CMD_Manufacturer_User_Password = 55,                                            //厂家用户密码
            CMD_Agent_User_Account = 56,                                                    //代理用户账户
            CMD_Agent_User_Password = 57,                                                   //代理用户密码
            /// <summary>
            /// Codes 0x0D to 0x28 run without gaps. In order they are six manufacturer time limits,
            /// six manufacturer passwords, six agent time limits, six agent passwords, then two
            /// super passwords and two decode passwords. So manufacturer limit k is 0x0C + k (k = 3
            /// gives 0x0F), and agent limit k is 0x18 + k (k = 1 gives 0x19).
            /// </summary>
            CMD_Manufacturer_TimeLimit1 = 0x0D,                                             //厂家用户时间限制1
            CMD_Manufacturer_TimeLimit2 = 0x0E,                                             //厂家用户时间限制2
            CMD_Manufacturer_TimeLimit3 = 0x0F,                                             //厂家用户时间限制3
            CMD_Manufacturer_TimeLimit4 = 0x10,                                             //厂家用户时间限制4
            CMD_Manufacturer_TimeLimit5 = 0x11,                                             //厂家用户时间限制5
            CMD_Manufacturer_TimeLimit6 = 0x12,                                             //厂家用户时间限制6
            CMD_Manufacturer_Password1 = 0x13,                                              //厂家用户密码1
            CMD_Manufacturer_Password2 = 0x14,                                              //厂家用户密码2
            CMD_Manufacturer_Password3 = 0x15,                                              //厂家用户密码3
            CMD_Manufacturer_Password4 = 0x16,                                              //厂家用户密码4
            CMD_Manufacturer_Password5 = 0x17,                                              //厂家用户密码5
            CMD_Manufacturer_Password6 = 0x18,                                              //厂家用户密码6
            CMD_Agent_TimeLimit1 = 0x19,                                                    //代理用户时间限制1
            CMD_Agent_TimeLimit2 = 0x1A,                                                    //代理用户时间限制2
            CMD_Agent_TimeLimit3 = 0x1B,                                                    //代理用户时间限制3
            CMD_Agent_TimeLimit4 = 0x1C,                                                    //代理用户时间限制4
            CMD_Agent_TimeLimit5 = 0x1D,                                                    //代理用户时间限制5
            CMD_Agent_TimeLimit6 = 0x1E,                                                    //代理用户时间限制6
            CMD_Agent_Password1 = 0x1F,                                                     //代理用户密码1
            CMD_Agent_Password2 = 0x20,                                                     //代理用户密码2
            CMD_Agent_Password3 = 0x21,                                                     //代理用户密码3
            CMD_Agent_Password4 = 0x22,                                                     //代理用户密码4
            CMD_Agent_Password5 = 0x23,                                                     //代理用户密码5
            CMD_Agent_Password6 = 0x24,                                                     //代理用户密码6
            CMD_Manufacturer_Super_Password = 0x25,                                         //厂家超级密码
            CMD_Agent_Super_Password = 0x26,                                                //代理超级密码
            CMD_Manufacturer_Decode_Password = 0x27,                                        //厂家解密密码
            CMD_Agent_Decode_Password = 0x28,                                               //代理解密密码
            /// <summary>
            /// Written as decimal 41, which is 0x29, the code right after the decode passwords that
            /// end at 0x28.
            /// </summary>
            CMD_TimeLimit_MST = 41,                                                //超时限制MST(0x29)
            /// <summary>
            /// The 0x60xx range holds the control board's own codes: the alarm at 0x6000, MST at
            /// 0x6003, temperatures from 0x6021 and refrigeration readouts from 0x6040.
            /// </summary>
            CMD_ReadyFlag = 0x6005,                                                         //总装准备完成标志位
            CMD_BaseInfo_Editable = 0x30,                                                   //基本信息可编辑
            CMD_Continuous_Alarm_LockFlag = 0x6002,                                         //连续报警标志位
            CMD_First_Leave_Factory_Lock = 0x33,                                            //首次出厂锁
            CMD_Regular_Maintenance_Interval = 0x34,                                        //定期维护间隔
            CMD_Regular_Maintenance_Flag = 0x35,                                            //定期维护标志
            CMD_Alarm_CtrlBoard = 0x6000,                                                   //主控板报警
            CMD_Warning_CtrlBoard = 0x600C,                                                 //主控板警告
            CMD_Alarm_Switch_CtrlBoard = 0x200D,                                            //主控板报警开关
            CMD_AlarmEnable_PS = 0x200E,                                                    //整流模块接收报警主控板数据使能
            /// <summary>
            /// Per-supply codes carry the supply number n in the high byte and the quantity in the
            /// low byte. The high byte is 0x60 + n, so supply 1 is 0x61xx and supply 18 is 0x72xx.
            /// The alarm code for supply n is therefore 0x6001 + n * 0x100; n = 10 gives 0x6A01.
            /// </summary>
            CMD_Alarm_PS1 = 0x6101,
            CMD_Alarm_PS2 = 0x6201,
            CMD_Alarm_PS3 = 0x6301,
            CMD_Alarm_PS4 = 0x6401,
            CMD_Alarm_PS5 = 0x6501,
            CMD_Alarm_PS6 = 0x6601,
            CMD_Alarm_PS7 = 0x6701,
            CMD_Alarm_PS8 = 0x6801,
            CMD_Alarm_PS9 = 0x6901,
            CMD_Alarm_PS10 = 0x6A01,
            CMD_Alarm_PS11 = 0x6B01,
            CMD_Alarm_PS12 = 0x6C01,
            CMD_Alarm_PS13 = 0x6D01,
            CMD_Alarm_PS14 = 0x6E01,
            CMD_Alarm_PS15 = 0x6F01,
            CMD_Alarm_PS16 = 0x7001,
            CMD_Alarm_PS17 = 0x7101,
            CMD_Alarm_PS18 = 0x7201,
            /// <summary>
            /// This 16-bit 0x6003 is a different code from DataPra.ComAdr.CMD_MST, which is 0x87
            /// and belongs to the one-byte-command frame, so the two enums cannot be swapped.
            /// </summary>
            CMD_MST = 0x6003,
            CMD_TempStatus = 0x6034,
            CMD_COMM_MST = 0x6004,
            CMD_MFMC_PD_Routes_Alarm = 0x600A,
            CMD_Restart = 0x2080,
            CMD_Clear_Error = 0x200F,
            CMD_Restore = 43,
            CMD_Signal_Source = 0x200A,
            CMD_Pout = 0X2005,
            CMD_Attenuation_Pout = 0x6008,
            CMD_SIM_MOD_FREQ = 0X2006,
            CMD_SIM_MOD_PW = 0X2007,
            CMD_SIM_EN = 0X2004,
            CMD_Red_Switch = 0X2008,
            CMD_Test_20us = 0X2009,
            CMD_StartKey = 0X2003,         
            CMD_PS_Switch = 0x200B,
            /// <summary>
            /// Target currents follow the same per-supply layout in the 0x40xx block: high byte
            /// 0x40 + n and low byte 0x29, so supply 12 is 0x4C29. The board-wide CMD_PS_TargetVolt
            /// at 0x4028 and CMD_Thr_PS_OverCurr at 0x402A keep the bare high byte 0x40.
            /// </summary>
            CMD_PS1_TargetCurr = 0x4129,
            CMD_PS2_TargetCurr = 0x4229,
            CMD_PS3_TargetCurr = 0x4329,
            CMD_PS4_TargetCurr = 0x4429,
            CMD_PS5_TargetCurr = 0x4529,
            CMD_PS6_TargetCurr = 0x4629,
            CMD_PS7_TargetCurr = 0x4729,
            CMD_PS8_TargetCurr = 0x4829,
            CMD_PS9_TargetCurr = 0x4929,
            CMD_PS10_TargetCurr = 0x4A29,
            CMD_PS11_TargetCurr = 0x4B29,
            CMD_PS12_TargetCurr = 0x4C29,
            CMD_PS13_TargetCurr = 0x4D29,
            CMD_PS14_TargetCurr = 0x4E29,
            CMD_PS15_TargetCurr = 0x4F29,
            CMD_PS16_TargetCurr = 0x5029,
            CMD_PS17_TargetCurr = 0x5129,
            CMD_PS18_TargetCurr = 0x5229,
            /// <summary>
            /// Drive switches use high byte 0x20 + n with low byte 0x0C, so supply 16 is 0x300C.
            /// CMD_PS_Switch at 0x200B shares high byte 0x20 with no supply number added.
            /// </summary>
            CMD_PS1_Drive_Switch = 0x210C,
            CMD_PS2_Drive_Switch = 0x220C,
            CMD_PS3_Drive_Switch = 0x230C,
            CMD_PS4_Drive_Switch = 0x240C,
            CMD_PS5_Drive_Switch = 0x250C,
            CMD_PS6_Drive_Switch = 0x260C,
            CMD_PS7_Drive_Switch = 0x270C,
            CMD_PS8_Drive_Switch = 0x280C,
            CMD_PS9_Drive_Switch = 0x290C,
            CMD_PS10_Drive_Switch = 0x2A0C,
            CMD_PS11_Drive_Switch = 0x2B0C,
            CMD_PS12_Drive_Switch = 0x2C0C,
            CMD_PS13_Drive_Switch = 0x2D0C,
            CMD_PS14_Drive_Switch = 0x2E0C,
            CMD_PS15_Drive_Switch = 0x2F0C,
            CMD_PS16_Drive_Switch = 0x300C,
            CMD_PS17_Drive_Switch = 0x310C,
            CMD_PS18_Drive_Switch = 0x320C,
            /// <summary>
            /// Drive levels use low byte 0x15 in the 0x2n blocks, the same low byte as the
            /// temperature readings in the 0x6n blocks, so only both bytes together identify a
            /// code.
            /// </summary>
            CMD_PS1_Drive_Level = 0x2115,
            CMD_PS2_Drive_Level = 0x2215,
            CMD_PS3_Drive_Level = 0x2315,
            CMD_PS4_Drive_Level = 0x2415,
            CMD_PS5_Drive_Level = 0x2515,
            CMD_PS6_Drive_Level = 0x2615,
            CMD_PS7_Drive_Level = 0x2715,
            CMD_PS8_Drive_Level = 0x2815,
            CMD_PS9_Drive_Level = 0x2915,
            CMD_PS10_Drive_Level = 0x2A15,
            CMD_PS11_Drive_Level = 0x2B15,
            CMD_PS12_Drive_Level = 0x2C15,
            CMD_PS13_Drive_Level = 0x2D15,
            CMD_PS14_Drive_Level = 0x2E15,
            CMD_PS15_Drive_Level = 0x2F15,
            CMD_PS16_Drive_Level = 0x3015,
            CMD_PS17_Drive_Level = 0x3115,
            CMD_PS18_Drive_Level = 0x3215,
            /// <summary>
            /// Calibration, threshold and lock settings share the 0x40xx block with the per-supply
            /// target currents. For example, CMD_Thr_QBHT 0x4003 and CMD_QBHT_Lock_Setting 0x4004
            /// sit next to the forward and backward reference values at 0x4000 and 0x4001.
            /// </summary>
            CMD_Full_Pwr_Calibration = 0x400D,
            CMD_Analog_Percentage_Calibration = 0x400E,
            CMD_Output_Bwd_Power_Calibration_Coefficient = 0x400F,
            CMD_Output_Power_Calibration_Coefficient = 0x4010,
            /// <summary>
            /// The SPD1 and SPD2 gains use the one-byte codes 0x3A and 0x3B, while the SPD3 and
            /// SPD4 gains sit at 0x4013 and 0x4014.
            /// </summary>
            CMD_SPD1_Gain = 0x3a,
            CMD_SPD2_Gain = 0x3b,
            CMD_SPD3_Gain = 0x4013,
            CMD_SPD4_Gain = 0x4014,
            CMD_Red_Mode = 0x2010,
            CMD_Red_Value = 0x2011,
            CMD_PowerA = 0x4015,
            CMD_PowerB = 0x4016,
            CMD_PowerC = 0x4017,
            CMD_Power_W = 0x6035,
            CMD_10Per_VRef = 0x4002,
            CMD_Fwd_VRef = 0x4000,
            CMD_Bwd_no_load_VRef = 0x400A,
            CMD_Bwd_VRef = 0x4001,
            CMD_Bwd_AlarmTime = 0x4025,
            CMD_Thr_Water_Flow = 0x4020,
            CMD_Thr_QBHT = 0x4003,
            CMD_Thr_CPST1 = 0x4005,
            CMD_Thr_CPST2 = 0x4006,
            CMD_Thr_CombinerT1 = 0x4007,
            CMD_Thr_CombinerT2 = 0x4008,
            CMD_Thr_WBT = 0x4022,
            CMD_Thr_PumpT = 0x4023,
            CMD_QBHT_Lock_Setting = 0x4004,
            CMD_Fwd_Lock_Setting = 0x4009,
            CMD_Bwd_Lock_Setting = 0x400C,
            CMD_Thr_PS_Temp = 0x4026,
            CMD_Thr_PS_OverVolt = 0x4027,
            CMD_PS_TargetVolt = 0x4028,
            CMD_Thr_PS_OverCurr = 0x402A,
            /// <summary>
            /// Refrigeration system codes are split: readouts (MCU version 0x6043, alarm 0x6042,
            /// sampling 0x6040) are in the 0x60xx block, and settings such as dormancy 0x4031 and
            /// standby time 0x4033 are in the 0x40xx block.
            /// </summary>
            CMD_Refrigeration_System_MCU_Version = 0x6043,
            CMD_Refrigeration_System_Enable_Dormancy = 0x4031,
            CMD_Refrigeration_System_Standby_Time = 0x4033,
            /// <summary>
            /// The two filter cleaning codes are the only members with high byte 0x80.
            /// </summary>
            CMD_Regular_Filter_Cleaning_Interval = 0x800A,
            CMD_Regular_Filter_Cleaning_Flag = 0x800B,
            CMD_Refrigeration_System_All_Sampling = 0x6040,
            CMD_Alarm_Refrigeration_System = 0x6042,
            CMD_Alarm_Switch_Refrigeration_System = 0x4030,
            CMD_Refrigeration_System_Setting_PumpT_and_WaterBox = 0x6041,
            CMD_Refrigeration_System_Thr_PumpT_Low = 0x4032,
            CMD_SPD3_Sample = 0x6007,
            CMD_SPD4_Sample = 0x6006,
            CMD_Water_Flow = 0x6036,
            CMD_WBT = 0x6021,
            CMD_QBH_Temp = 0x6022,
            CMD_CPST1 = 0x6023,
            CMD_CPST2 = 0x6024,
            CMD_CombinerT1 = 0x6025,
            CMD_CombinerT2 = 0x6026,
            CMD_PumpT1 = 0x6027,
            CMD_PumpT2 = 0x6028,
            CMD_PumpT3 = 0x6029,
            CMD_PumpT4 = 0x602A,
            CMD_PumpT5 = 0x602B,
            CMD_PumpT6 = 0x602C,
            CMD_PumpT7 = 0x602D,
            CMD_PumpT8 = 0x602E,
            CMD_PumpT9 = 0x602F,
            CMD_PumpT10 = 0x6030,
            /// <summary>
            /// Each supply's readings sit under high byte 0x60 + n, with low bytes 0x10 for drive
            /// voltage, 0x11 for drive current, 0x13 for output voltage, 0x14 for output current
            /// and 0x15 for temperature. For example, the output current of supply 7 is 0x6714.
            /// </summary>
            CMD_PS1_Drive_Volt = 0x6110,
            CMD_PS2_Drive_Volt = 0x6210,
            CMD_PS3_Drive_Volt = 0x6310,
            CMD_PS4_Drive_Volt = 0x6410,
            CMD_PS5_Drive_Volt = 0x6510,
            CMD_PS6_Drive_Volt = 0x6610,
            CMD_PS7_Drive_Volt = 0x6710,
            CMD_PS8_Drive_Volt = 0x6810,
            CMD_PS9_Drive_Volt = 0x6910,
            CMD_PS10_Drive_Volt = 0x6A10,
            CMD_PS11_Drive_Volt = 0x6B10,
            CMD_PS12_Drive_Volt = 0x6C10,
            CMD_PS13_Drive_Volt = 0x6D10,
            CMD_PS14_Drive_Volt = 0x6E10,
            CMD_PS15_Drive_Volt = 0x6F10,
            CMD_PS16_Drive_Volt = 0x7010,
            CMD_PS17_Drive_Volt = 0x7110,
            CMD_PS18_Drive_Volt = 0x7210,
            CMD_PS1_Drive_Curr = 0x6111,
            CMD_PS2_Drive_Curr = 0x6211,
            CMD_PS3_Drive_Curr = 0x6311,
            CMD_PS4_Drive_Curr = 0x6411,
            CMD_PS5_Drive_Curr = 0x6511,
            CMD_PS6_Drive_Curr = 0x6611,
            CMD_PS7_Drive_Curr = 0x6711,
            CMD_PS8_Drive_Curr = 0x6811,
            CMD_PS9_Drive_Curr = 0x6911,
            CMD_PS10_Drive_Curr = 0x6A11,
            CMD_PS11_Drive_Curr = 0x6B11,
            CMD_PS12_Drive_Curr = 0x6C11,
            CMD_PS13_Drive_Curr = 0x6D11,
            CMD_PS14_Drive_Curr = 0x6E11,
            CMD_PS15_Drive_Curr = 0x6F11,
            CMD_PS16_Drive_Curr = 0x7011,
            CMD_PS17_Drive_Curr = 0x7111,
            CMD_PS18_Drive_Curr = 0x7211,
            CMD_PS1_Output_Volt = 0x6113,
            CMD_PS2_Output_Volt = 0x6213,
            CMD_PS3_Output_Volt = 0x6313,
            CMD_PS4_Output_Volt = 0x6413,
            CMD_PS5_Output_Volt = 0x6513,
            CMD_PS6_Output_Volt = 0x6613,
            CMD_PS7_Output_Volt = 0x6713,
            CMD_PS8_Output_Volt = 0x6813,
            CMD_PS9_Output_Volt = 0x6913,
            CMD_PS10_Output_Volt = 0x6A13,
            CMD_PS11_Output_Volt = 0x6B13,
            CMD_PS12_Output_Volt = 0x6C13,
            CMD_PS13_Output_Volt = 0x6D13,
            CMD_PS14_Output_Volt = 0x6E13,
            CMD_PS15_Output_Volt = 0x6F13,
            CMD_PS16_Output_Volt = 0x7013,
            CMD_PS17_Output_Volt = 0x7113,
            CMD_PS18_Output_Volt = 0x7213,
            CMD_PS1_Output_Curr = 0x6114,
            CMD_PS2_Output_Curr = 0x6214,
            CMD_PS3_Output_Curr = 0x6314,
            CMD_PS4_Output_Curr = 0x6414,
            CMD_PS5_Output_Curr = 0x6514,
            CMD_PS6_Output_Curr = 0x6614,
            CMD_PS7_Output_Curr = 0x6714,
            CMD_PS8_Output_Curr = 0x6814,
            CMD_PS9_Output_Curr = 0x6914,
            CMD_PS10_Output_Curr = 0x6A14,
            CMD_PS11_Output_Curr = 0x6B14,
            CMD_PS12_Output_Curr = 0x6C14,
            CMD_PS13_Output_Curr = 0x6D14,
            CMD_PS14_Output_Curr = 0x6E14,
            CMD_PS15_Output_Curr = 0x6F14,
            CMD_PS16_Output_Curr = 0x7014,
            CMD_PS17_Output_Curr = 0x7114,
            CMD_PS18_Output_Curr = 0x7214,
            CMD_PS1_Temp = 0x6115,
            CMD_PS2_Temp = 0x6215,
            CMD_PS3_Temp = 0x6315,
            CMD_PS4_Temp = 0x6415,
            CMD_PS5_Temp = 0x6515,
            CMD_PS6_Temp = 0x6615,
            CMD_PS7_Temp = 0x6715,
            CMD_PS8_Temp = 0x6815,
            CMD_PS9_Temp = 0x6915,
            CMD_PS10_Temp = 0x6A15,
            CMD_PS11_Temp = 0x6B15,
            CMD_PS12_Temp = 0x6C15,
            CMD_PS13_Temp = 0x6D15,
            CMD_PS14_Temp = 0x6E15,
            CMD_PS15_Temp = 0x6F15,
            CMD_PS16_Temp = 0x7015,
            CMD_PS17_Temp = 0x7115,
            CMD_PS18_Temp = 0x7215,
            /// <summary>
            /// Power linearity settings run from 0x2040 to 0x2051; 0x2045 and 0x2048 to 0x204F have
            /// no member.
            /// </summary>
            CMD_Power_Closed_Loop_Enable = 0x2020,
            CMD_Power_Linearity_Mode = 0x2040,
            CMD_Power_Linearity_Level1_Enable = 0x2041,
            CMD_Power_Linearity_Level1_CurrMax = 0x2042,
            CMD_Power_Linearity_Level1_PermillageMax = 0x2043,
            CMD_Power_Linearity_Points_Enable = 0x2044,
            CMD_Power_Linearity_Gain = 0x2046,
            CMD_Power_Linearity_Pumps_Count = 0x2047,
            CMD_Power_Linearity_Set_Point_Value = 0x2050,
            CMD_Power_Linearity_Get_Points_Value = 0x2051,
            /// <summary>
            /// 0xFFFF is the largest value the two command bytes can carry, and it is sent as 0xFF,
            /// 0xFF.
            /// </summary>
            CMD_UnknownCmd = 0xFFFF,
        }
    }
}
