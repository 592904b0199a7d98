/*
 * Hosts an external 3D viewer program inside the form and feeds it the device's attitude through
 * an RTI sender. The constructor embeds the viewer in appBox and creates the sender. Form1_Load
 * keeps the designer title in Tag and puts the device name in front of it, and ChangeHidDeviceNo
 * later rebuilds the title from that Tag. Refresh3D turns roll, pitch and yaw in degrees into a
 * quaternion, packs it with a fixed position and unit scale into an 81-byte message on the UI
 * thread, and sends it. Closing the form stops the embedded program.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using UDP_RTI_NET;
namespace MiniIMU
{
    public partial class Control3D : Form
    {
        /// <summary>
        /// Left null when its constructor throws, and Refresh3D then skips sending.
        /// </summary>
        public clsRTISender udpRTISender;//RTI发送器
        public clsRTI clsRTIReceiver;//RTI接收器
       /// <summary>
       /// Key into Common.HidNameConn for the device name shown in the title.
       /// </summary>
       public string sDeviceNo;//当前窗体对应的HID设备

        //嵌入Unity程序
        private void InitUnity()
        {
            // Any failure while starting the viewer is swallowed, so the form still opens without
            // it.
            try
            {
                // The viewer is looked up at 3D\run.exe under the start directory; if the file is
                // absent nothing is embedded.
                string path = Application.StartupPath + "\\3D\\run.exe";
                if (System.IO.File.Exists(path))
                {
                    appBox.AppFilename = path;
                    appBox.Start();
                }
            }
            catch (System.Exception ex) { }
        }

        private bool bolUpdate = false;
        private bool bolExit = false;
        public Control3D(string sDeviceNo)
        {
             InitializeComponent();  this.sDeviceNo = sDeviceNo;
            InitUnity();
            try
            {
                // If creation throws, udpRTISender stays null and Refresh3D checks for that before
                // each send.
                udpRTISender = new clsRTISender(1, 3, 2008);
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// 修改当前打开HID设备
        /// </summary>
        public void ChangeHidDeviceNo(string sDeviceNo)
        {
            // Only a different device number changes the title. Tag must already hold the base
            // title from Form1_Load, so this relies on the form having loaded.
            if (this.sDeviceNo != sDeviceNo)
            {
                this.sDeviceNo = sDeviceNo;
                this.Text = MiniIMU.Public.Common.HidNameConn[sDeviceNo].sName + " - " + this.Tag.ToString();
            }           
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.Icon = MiniIMU.Public.Common.ModularIco;
            // Keeps the designer title in Tag so later renames rebuild from it instead of stacking
            // device-name prefixes.
            this.Tag = this.Text;
            this.Text = MiniIMU.Public.Common.HidNameConn[sDeviceNo].sName + " - " + this.Text;
        }
        /// <summary>
        /// Writes the quaternion (w, x, y, z) for eA = {roll, pitch, yaw} in radians, built in yaw,
        /// pitch, roll (Z, Y, X) order from half-angle sines and cosines. Q needs four elements.
        /// Example: roll 0, pitch 0 and yaw 90° give sz = cz ≈ 0.7071, so Q ≈ (0.7071, 0, 0,
        /// 0.7071).
        /// </summary>
        private void EularXYZToQuaternion(double[] eA, double[] Q)
        {
            double sz = Math.Sin(eA[2] / 2);
            double cz = Math.Cos(eA[2] / 2);
            double sy = Math.Sin(eA[1] / 2);
            double cy = Math.Cos(eA[1] / 2);
            double sx = Math.Sin(eA[0] / 2);
            double cx = Math.Cos(eA[0] / 2);
            Q[0] = cx * cy * cz + sx * sy * sz;
            Q[1] = sx * cy * cz - cx * sy * sz;
            Q[2] = cx * sy * cz + sx * cy * sz;
            Q[3] = cx * cy * sz - sx * sy * cz;
        }
        public void Refresh3D(double Roll,double Pitch, double Yaw)
        {
            // Invoke blocks until the body ends, so the flag is set only while a call is running;
            // calls that arrive from other threads meanwhile are dropped rather than queued.
            if (bolUpdate) { return; }
            bolUpdate = true;
            // Runs the body on the UI thread, which needs the form's handle to exist.
            this.Invoke(new MethodInvoker(delegate()
            {
                byte byteTemp = 0;
                // Byte 0 holds 0x0c, followed by ten 8-byte doubles: position x, y, z, then scale
                // x, y, z, then quaternion w, x, y, z. byteTemp ends at 1 + 80 = 81, which is
                // exactly the array length.
                byte[] byIndex = new byte[81];
                byIndex[0] = 0x0c; byteTemp+= 1;
                double[] px = new double[3];
                double[] sc = new double[3];
                double[] rot = new double[4];
                double[] a = new double[3];
                // Position stays at 60000 on each axis and scale at 1, so only the rotation
                // changes from call to call.
                px[0] = 60000;
                px[1] = 60000;
                px[2] = 60000;
                sc[0] = 1;
                sc[1] = 1;
                sc[2] = 1;
                // Degrees to radians, e.g. 90° becomes π/2 ≈ 1.5708.
                a[0] = Roll * Math.PI / 180;
                a[1] = Pitch * Math.PI / 180;
                a[2] = Yaw * Math.PI / 180;
                EularXYZToQuaternion(a, rot);
                // BitConverter writes in the machine's byte order, so the receiver has to read the
                // doubles in that same order.
                BitConverter.GetBytes(px[0]).CopyTo(byIndex, byteTemp); byteTemp += 8;
                BitConverter.GetBytes(px[1]).CopyTo(byIndex, byteTemp); byteTemp += 8;
                BitConverter.GetBytes(px[2]).CopyTo(byIndex, byteTemp); byteTemp += 8;
                BitConverter.GetBytes(sc[0]).CopyTo(byIndex, byteTemp); byteTemp += 8;
                BitConverter.GetBytes(sc[1]).CopyTo(byIndex, byteTemp); byteTemp += 8;
                BitConverter.GetBytes(sc[2]).CopyTo(byIndex, byteTemp); byteTemp += 8;
                BitConverter.GetBytes(rot[0]).CopyTo(byIndex, byteTemp); byteTemp += 8;
                BitConverter.GetBytes(rot[1]).CopyTo(byIndex, byteTemp); byteTemp += 8;
                BitConverter.GetBytes(rot[2]).CopyTo(byIndex, byteTemp); byteTemp += 8;
                BitConverter.GetBytes(rot[3]).CopyTo(byIndex, byteTemp); byteTemp += 8;
                try
                {
                    if (udpRTISender != null)
                        udpRTISender.SendRTIMessage(byIndex, byteTemp);//欧拉角转四元数作为RTI信号发送
                }
                finally
                {
                    // Cleared even when sending throws, so later calls are not skipped for good.
                    bolUpdate = false;
                }
            }));

        }
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the embedded viewer as soon as closing starts, so it does not outlive the
            // form.
            appBox.Stop();
        }

        private void Control3D_FormClosed(object sender, FormClosedEventArgs e)
        {
            bolExit = true;
        }
    }
}
