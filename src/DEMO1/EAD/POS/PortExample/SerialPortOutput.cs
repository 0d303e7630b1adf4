/*
 * Drives a display attached to serial port COM1 at 2400 baud, opening a fresh port connection,
 * writing one line and closing it again for every command. Each public display method (Sum,
 * UnitPrice, Get, change) runs the same three steps in order: clear the screen, write the value
 * behind a fixed prefix, then send the command that picks the matching label image. No state is
 * shared between calls, so the port name and baud rate are repeated in every method and must be
 * changed in all seven together.
 */
using System.IO.Ports;

namespace EAD.POS
{
    /// <summary>
    /// All members are static and the class holds no fields, so callers use it without creating an
    /// instance.
    /// </summary>
    class SerialPortOutput
    {
       //总计
        public static void Sum(string value)
        {
            // Clearing first keeps the previous value from staying on screen underneath the new
            // one.
            Clear();
            // If Open throws, for example when COM1 does not exist or is held by another process,
            // the exception reaches the caller and the later steps are skipped.
            newData(value);
            // The label is sent after the value as a separate open, write and close session.
            总计();
        }
        //单价
        public static void UnitPrice(string value)
        {
            Clear();
            newData(value);
            单价();
        }
        //收款
        public static void Get(string value)
        {
            Clear();
            newData(value);
            收款();
        }
        //找零
        public static void change(string value)
        {
            Clear();
            newData(value);
            找零();
        }
        //重置
        public static void AllBlack()
        {
            // 实例化串口
            SerialPort Port = new SerialPort();
            // 设置端口名
            Port.PortName = "COM1";
            // 设置波特率
            Port.BaudRate = 2400;
            //打开端口通讯
            Port.Open();
            //重置命令
            Port.WriteLine("\x1B\x73\x30");
            //关闭端口通讯
            Port.Close();
        }
        //清屏
        public static void Clear()
        {
            // 实例化串口
            SerialPort Port = new SerialPort();
            // 设置端口名
            Port.PortName = "COM1";
            // 设置波特率
            Port.BaudRate = 2400;
            //打开端口通讯
            Port.Open();
            //清屏命令
            Port.WriteLine("\x0C");
            //关闭端口通讯
            Port.Close();
        }
        //单价图片（执行该指令用于显示单价）
        private static void 单价()
        {
            // 实例化串口
            SerialPort Port = new SerialPort();
            // 设置端口名
            Port.PortName = "COM1";
            // 设置波特率
            Port.BaudRate = 2400;
            //打开端口通讯
            Port.Open();
            //单价图片
            Port.WriteLine("\x1B\x73\x31");
            //关闭端口通讯
            Port.Close();
        }
        //总计图片（执行该指令用于显示总计）
        private static void 总计()
        {
            // 实例化串口
            SerialPort Port = new SerialPort();
            // 设置端口名
            Port.PortName = "COM1";
            // 设置波特率
            Port.BaudRate = 2400;
            //打开端口通讯
            Port.Open();
            //总计图片
            Port.WriteLine("\x1B\x73\x32");
            //关闭端口通讯
            Port.Close();
        }
        //收款图片（执行该指令用于显示收款）
        private static void 收款()
        {
            // 实例化串口
            SerialPort Port = new SerialPort();
            // 设置端口名
            Port.PortName = "COM1";
            // 设置波特率
            Port.BaudRate = 2400;
            //打开端口通讯
            Port.Open();
            //收款图片
            Port.WriteLine("\x1B\x73\x33");
            //关闭端口通讯
            Port.Close();
        }
        //找零图片（执行该指令用于显示找零）
        private static void 找零()
        {
            // 实例化串口
            SerialPort Port = new SerialPort();
            // 设置端口名
            Port.PortName = "COM1";
            // 设置波特率
            Port.BaudRate = 2400;
            //打开端口通讯
            Port.Open();
            //找零图片
            Port.WriteLine("\x1B\x73\x34");
            //关闭端口通讯
            Port.Close();
        }

        /// <summary>
        /// The value is appended directly after the three-byte prefix without any checking or
        /// formatting, and WriteLine adds the port's NewLine after it; for "30.34" the prefix, then
        /// "30.34", then the newline are sent, while an empty string sends only the prefix and
        /// newline.
        /// </summary>
        private static void newData(string data)
        {
            // 实例化串口
            SerialPort Port = new SerialPort();
            // 设置端口名
            Port.PortName = "COM1";
            // 设置波特率
            Port.BaudRate = 2400;
            //打开端口通讯
            Port.Open();
            //处理数据命令
            Port.WriteLine("\x1B\x51\x41"+data);
           
            //关闭端口通讯
            Port.Close();
        }

    }
}
