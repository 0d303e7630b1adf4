// 客显替身：代替串口上的客显（不是真设备），用伪终端收下 SerialPortOutput 发出的命令，记下显示的内容
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32.SafeHandles;

public class CustomerDisplay
{
    [DllImport("libc")]
    private static extern int posix_openpt(int flags);
    [DllImport("libc")]
    private static extern int grantpt(int fd);
    [DllImport("libc")]
    private static extern int unlockpt(int fd);
    [DllImport("libc")]
    private static extern IntPtr ptsname(int fd);

    //亮着的灯：0 无，1 单价，2 总计，3 收款，4 找零
    public int Light;
    //显示的文字
    public string Text = "";

    private readonly FileStream master;
    private string line = "";

    public CustomerDisplay(string portName)
    {
        // 打开伪终端（O_RDWR | O_NOCTTY）
        int fd = posix_openpt(0x102);
        grantpt(fd);
        unlockpt(fd);
        // 端口名链到伪终端的从端
        File.Delete(portName);
        File.CreateSymbolicLink(portName, Marshal.PtrToStringAnsi(ptsname(fd)));
        master = new FileStream(new SafeFileHandle((IntPtr)fd, true), FileAccess.Read, 1);
    }

    //读取收到的命令并显示，直到串口关闭
    public void Read()
    {
        byte[] buffer = new byte[256];
        try
        {
            int count;
            while ((count = master.Read(buffer, 0, buffer.Length)) > 0)
            {
                line += Encoding.ASCII.GetString(buffer, 0, count);
                int end;
                while ((end = line.IndexOf('\n')) >= 0)
                {
                    Apply(line.Substring(0, end));
                    line = line.Substring(end + 1);
                }
            }
        }
        catch (IOException)
        {
            //串口已关闭
        }
    }

    private void Apply(string command)
    {
        if (command == "\x0C")
            Text = "";
        else if (command.StartsWith("\x1B\x73"))
            Light = command[2] - '0';
        else if (command.StartsWith("\x1B\x51\x41"))
            Text = command.Substring(3);
    }

    static void Main(string[] args)
    {
        string[] lights = { "", "单价", "总计", "收款", "找零" };
        CustomerDisplay display = new CustomerDisplay(args.Length > 0 ? args[0] : "COM1");
        string shown = null;
        while (true)
        {
            display.Read();
            string now = "[" + lights[display.Light] + "] " + display.Text;
            if (now != shown)
            {
                shown = now;
                Console.WriteLine(shown);
            }
            Thread.Sleep(100);
        }
    }
}
