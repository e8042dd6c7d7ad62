/*
 * Holds program-wide connection state and the numeric codes for the short frame that
 * gCommunication.ComReadWrite builds. ModuleEnum values fill the address byte, ReadWriteEnum fills
 * the read/write byte and ComAdr fills the command byte; the frame layout is described in the
 * block comment below. The alarm and MST enums describe bits inside reply data. Both static
 * members are shared by every caller with no locking, so a reader sees whatever value was assigned
 * last.
 */
using System.Windows.Forms;

namespace SelnoZa
{
    class DataPra
    {
        /// <summary>
        /// Static and shared by every caller; like any enum field it starts as Mode.COM, value 0,
        /// until something assigns it.
        /// </summary>
        public static gCommunication.Mode mode;
        public static bool bConnect { get; set; }
        /*
         * com 协议
         * 框架协议  字节 0 1代表固定值 0xABCD
         *           2 代表 RW CMD  总和 4+N，  N 为私有数据包
         *           3 代表 Addr
         *           4 代表 RW（0:写，1:读）
         *           5 代表 CMD
         *           总个数 =字节2的数 +3，和校验，（从0 到 倒数第二个）；
         */
        public enum ReadWriteEnum
        {
            Write = 0,
            Read = 1,
        }
        /// <summary>
        /// A value is cast to byte and written into byte 3 of the frame; every member fits, from
        /// 101 for Module_1 up to 255 for ALL.
        /// </summary>
        public enum ModuleEnum
        {
            Module_1 = 101,
            Module_2 = 102,
            Module_3 = 103,
            Module_4 = 104,
            Module_5 = 105,
            Module_6 = 106,
            Module_7 = 107,
            Module_8 = 108,
            Module_9 = 109,
            Module_10 = 110,
            Module_11 = 111,
            Module_12 = 112,
            MainCtrlBoard = 254,
            ALL = 255,
        }
        /// <summary>
        /// Each value is written into byte 5 with Convert.ToByte, so a new command must stay within
        /// 0 to 255 or the conversion throws an OverflowException.
        /// </summary>
        public enum ComAdr
        {
            CMD_Alarm = 0x80,                                                                //报警信息
            CMD_MainCtrlBoard_Alarm = 0x7C,                                      //主控板报警信息
            CMD_MST = 0x87,                                                                    //MST 状态
            CMD_Pout = 0x37,                                                                  //光功率
            CMD_SIM_MOD_FREQ = 0x3F,                                          //模拟调制频率
            CMD_SIM_MOD_PW = 0x40,                                               //模拟调制脉宽
            CMD_MST2 = 0x9C,                                                                    //MST2状态  低八位
            CMD_Red_Switch = 0x3B,           //外触发红外开关
            CMD_Get_SelectedMod = 0x02,
        }
        /// <summary>
        /// 主控板报警
        /// </summary>
        public enum MainBoard_AlarmEnum
        {
            /// <summary>
            /// Unlike AlarmEnum, these are the consecutive numbers 0 and 1, not one-bit masks, so
            /// they cannot be OR-combined.
            /// </summary>
            WaterFlow = 0,               //水流   
            E_Stop = 1,                             //急停
        }
        /// <summary>
        /// 模块报警
        /// </summary>
        public enum AlarmEnum
        {
            /// <summary>
            /// Each member is a single bit, so several alarms can share one byte and be tested by
            /// masking; for example 0x05 means OverVoltage and WaterFlow.
            /// </summary>
            OverVoltage = 0x01,      //过压
            UnderVoltage = 0x02,   // 欠压
            WaterFlow = 0x04,    //水流
            E_Stop = 0x08,                  // 急停
        }
        /// <summary>
        /// MST 枚举
        /// </summary>
        public enum MST_Enum
        {
            InnerCtrl = 0x0001,
            LaserOn = 0x0002,
            PowerRun = 0x0004,
            Warning = 0x0010,
            Dewed = 0x0020,
            Fwd_LockFlag = 0x0100,
            OuterLine_EN = 0x0200,             // 对外光路   
            OuterLine_PWM = 0x0400,
            OuterLine_10Vol = 0x0800,
            OuterLine_Ctrl = 0x1000,
            QBHT_LockFlag = 0x2000,//QBH
            Bwd_LockFlag = 0x4000,
            /// <summary>
            /// SafeLock1 and SafeLock2 are bits 20 and 21, so a status value that holds them needs
            /// more than 16 bits.
            /// </summary>
            SafeLock1 = 0x100000,
            SafeLock2 = 0x200000,
        }
        /// <summary>
        /// MST2 枚举
        /// </summary>
        public enum MST2_Enum
        {
            /// <summary>
            /// Every member fits in one byte, which matches the low-eight-bits note on
            /// ComAdr.CMD_MST2.
            /// </summary>
            Air_COMM = 0x01,
            SD_Card = 0x02,
            Chiller = 0x04,
            RTC_Lock = 0x08,
            SafeLock1 = 0x10,
            SafeLock2 = 0x20,
            FieldBus = 0x40,
            Dehumidifier = 0x80,
        }
    }
}
