using System;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelnoZa.Tests
{
    /// <summary>
    /// Drives SelnoZa.Main as a host program does, against the laser-controller stand-in on 127.0.0.1:4196.
    /// </summary>
    public class MainTests
    {
        private const byte Older = 254, Newer = 255;

        private static Main NewLaser()
        {
            return new Main { strIP = "127.0.0.1" };
        }

        private static T Run<T>(byte module, string state, Func<Main, T> call)
        {
            using (new LaserController(module, state))
            {
                Main laser = NewLaser();
                Assert.True(laser.connect());
                try
                {
                    return call(laser);
                }
                finally
                {
                    laser.Close();
                }
            }
        }

        [Theory]
        [InlineData(Older)]
        [InlineData(Newer)]
        public void ConnectFindsTheDevice(byte module)
        {
            Assert.True(Run(module, "3B=1", laser => true));
        }

        [Fact]
        public void ConnectFailsWhenNothingListens()
        {
            Main laser = NewLaser();
            Assert.False(laser.connect());
            laser.Close();
        }

        /// <summary>
        /// State values are stored little-endian, so 7C=2 sets bit 1 of the first data byte, and
        /// FFFFFFFD sets every bit but that one; 80=8 and FFFFFFF7 do the same for bit 3.
        /// </summary>
        [Theory]
        [InlineData(Older, "7C=2", true)]
        [InlineData(Older, "7C=FFFFFFFD", false)]
        [InlineData(Newer, "80=8", true)]
        [InlineData(Newer, "80=FFFFFFF7", false)]
        public void AlarmInfoReadsTheEmergencyStop(byte module, string state, bool expected)
        {
            Assert.Equal(expected, Run(module, state, laser => laser.AlarmInfo()));
        }

        [Theory]
        [InlineData("87=2", true)]
        [InlineData("87=FFFD", false)]
        public void LaserOnReadsMst(string state, bool expected)
        {
            Assert.Equal(expected, Run(Older, state, laser => laser.LaserOn()));
        }

        /// <summary>
        /// 9C=10 sets only bit 4 of the first byte, and 30 sets bits 4 and 5.
        /// </summary>
        [Theory]
        [InlineData("9C=0", true, "互锁(1+2)")]
        [InlineData("9C=10", true, "互锁(2)")]
        [InlineData("9C=30", false, "互锁")]
        public void GetPWMNamesTheOpenLocks(string state, bool expected, string text)
        {
            string info = "";
            Assert.Equal(expected, Run(Older, state, laser => laser.GetPWM(ref info)));
            Assert.Equal(text, info);
        }

        [Theory]
        [InlineData("87=10", true)]
        [InlineData("87=FFEF", false)]
        public void GetGeneralAlarmReadsMst(string state, bool expected)
        {
            Assert.Equal(expected, Run(Older, state, laser => laser.getGeneralAlarm()));
        }

        [Fact]
        public void GetConStatusIsFalseBeforeConnectAndAfterClose()
        {
            Assert.False(new Main().getConStatus());
            Main laser = null;
            // The Main is captured inside Run, so the second check sees it after Run has closed
            // it.
            Assert.True(Run(Older, "3B=1", l => (laser = l).getConStatus()));
            Assert.False(laser.getConStatus());
        }

        [Fact]
        public void CRCChecksTheReplySum()
        {
            gCommunication com = new gCommunication();
            // AB+CD+04+FE+3B+01 = 694, whose low byte is B6.
            Assert.True(com.CRC(new byte[] { 0xAB, 0xCD, 0x04, 0xFE, 0x3B, 0x01, 0xB6 }));
            Assert.False(com.CRC(new byte[] { 0xAB, 0xCD, 0x04, 0xFE, 0x3B, 0x01, 0xB7 }));
            // A three-byte frame is rejected.
            Assert.False(com.CRC(new byte[] { 0xAB, 0xCD, 0x78 }));
        }
    }
}
