/*
 * Drives the application's windows end to end, one job per test, against the simulated sensor that
 * SensorLink serves on SensorLink.Port for the length of each using block. Each test runs its body
 * through UI.Run and opens a Main, either on the sensor's port with UI.MainOn or with no port. It
 * reaches controls and private handlers by name through UI.Get, UI.Click and UI.Call, then checks
 * two sides: what the windows show and what reached link.Sensor.Regs. Results that depend on
 * traffic are polled with UI.WaitFor, while fixed Common.DelayTimes pauses cover writes that are
 * expected not to happen. Module type and device number live in Common's statics, so they are
 * reset per test and changed only inside a test body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using DataTypeEnum;
using MiniIMU.Other;
using MiniIMU.Public;
using Xunit;

namespace MiniIMU.Tests
{
    /// <summary>
    /// One test a job, through the windows as Main joins them, against the sensor stand-in.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this constructor puts the shared Common
        /// statics back to WitAcc and an empty device number; other tests leave values such as "51"
        /// or "52" in Modul_No and other module types in ModulType.
        /// </summary>
        public JobTests()
        {
            Common.ModulType = TypeEnum.ModelType.WitAcc;
            Common.Modul_No = "";
        }

        [Fact]
        public void CheckingThePortShowsTheSensorsMovingValues()
        {
            UI.Run(() =>
            {
                using (new SensorLink())
                {
                    Main main = UI.MainOn(SensorLink.Port);
                    dataProcessing data = UI.Get<dataProcessing>(main, "DataProcess");
                    // An empty string means that field has not been decoded yet, so this waits
                    // until yaw, z acceleration and chip time have all arrived.
                    Assert.True(UI.WaitFor(() => data.Angle_str[2] != "" && data.a_str[2] != "" && data.strChipTime != ""));
                    string yaw = data.Angle_str[2];
                    // A second, different yaw shows that the display keeps following the sensor
                    // rather than holding the first frame.
                    Assert.True(UI.WaitFor(() => data.Angle_str[2] != yaw));
                    // The link's sensor reports a fixed temperature, so it is compared exactly, as
                    // text with four decimals.
                    Assert.Equal("25.0000", data.Temperature_str);
                    // Row 3, column 1 of the main list must carry the same roll text that the
                    // decoder produced.
                    Assert.True(UI.WaitFor(() => UI.Get<ListView>(main, "listViewData").Items[3].SubItems[1].Text.Contains(data.Angle_str[0])));
                    main.Close();
                }
            });
        }

        /// <summary>
        /// Opens the configuration window from the main menu, then pauses 2.5 seconds so the window
        /// can read the sensor's configuration before callers inspect its panel; callers still poll
        /// for the values they need.
        /// </summary>
        private static frmConfig OpenConfig(Main main)
        {
            UI.Click(main, "mnuConfig_Click");
            frmConfig config = UI.Open<frmConfig>();
            Common.DelayTimes(2500);
            return config;
        }

        [Fact]
        public void ConfigWindowOfWitAccShowsAndWritesItsRegisters()
        {
            UI.Run(() =>
            {
                using (SensorLink link = new SensorLink())
                {
                    Main main = UI.MainOn(SensorLink.Port);
                    frmConfig config = OpenConfig(main);
                    // panel1 hosts the panel that matches the module type; for WitAcc it is a
                    // WT101 panel, and the cast throws if another panel was chosen.
                    WT101 panel = (WT101)UI.Get<Panel>(config, "panel1").Controls[0];
                    // The read is complete once both rate lists have settled on index 6.
                    Assert.True(UI.WaitFor(() => UI.Get<ComboBox>(panel, "cmbWT101RRate").SelectedIndex == 6 && UI.Get<ComboBox>(panel, "cmbWT101CRate").SelectedIndex == 6));
                    Assert.Equal("Read Configuration Completed", config.Controls.OfType<StatusStrip>().First().Items[0].Text);

                    // Changing the selection by itself writes RRATE, with the selected index 3
                    // arriving as the register value 3.
                    UI.Get<ComboBox>(panel, "cmbWT101RRate").SelectedIndex = 3;
                    Assert.True(UI.WaitFor(() => link.Sensor.Regs[(int)Reg.RRATE] == 3));
                    // With the trigger count empty, the parameter set is refused as a whole, so
                    // the static threshold stays 0 even though 55 is a valid value.
                    UI.Get<TextBox>(panel, "txtStaticTh").Text = "55";
                    UI.Get<TextBox>(panel, "txtTriggerTimes").Text = "";
                    UI.Click(panel, "btnParmSetUp_Click");
                    Common.DelayTimes(300);
                    Assert.Equal(0, link.Sensor.Regs[(int)Reg.CALSTATICTHRESHOLD]);
                    // 40000 is larger than a short can hold (32767), so both the parameter set and
                    // the threshold set must be refused and leave their registers at 0.
                    UI.Get<TextBox>(panel, "txtTriggerTimes").Text = "40000";
                    UI.Click(panel, "btnParmSetUp_Click");
                    UI.Get<TextBox>(panel, "txtThreshold").Text = "40000";
                    UI.Click(panel, "btnThresholdSet_Click");
                    // A fixed pause is used instead of WaitFor because the expected outcome is
                    // that nothing changes.
                    Common.DelayTimes(300);
                    Assert.Equal(new short[] { 0, 0 }, new[] { link.Sensor.Regs[(int)Reg.CALSTATICTHRESHOLD], link.Sensor.Regs[(int)Reg.ZAXISCHIPTHRESHOLD] });
                    // With both fields valid, one click writes both registers, 55 and 7.
                    UI.Get<TextBox>(panel, "txtTriggerTimes").Text = "7";
                    UI.Click(panel, "btnParmSetUp_Click");
                    Assert.True(UI.WaitFor(() => link.Sensor.Regs[(int)Reg.CALSTATICTHRESHOLD] == 55 && link.Sensor.Regs[(int)Reg.CALTRIGGERTIMES] == 7));
                    config.Close();
                    main.Close();
                }
            });
        }

        [Fact]
        public void ConfigWindowOfWT31ReadsWritesAndSetsAlarmThresholdsAsCounts()
        {
            UI.Run(() =>
            {
                using (SensorLink link = new SensorLink())
                {
                    // Set before Main opens, so that the configuration window picks the WT31
                    // panel.
                    Common.ModulType = TypeEnum.ModelType.WT31;
                    Main main = UI.MainOn(SensorLink.Port);
                    // FILTERPARAM is set on the sensor before the read, so the panel showing 30
                    // proves the value came from the read and is not a default.
                    link.Sensor.Regs[(int)Reg.FILTERPARAM] = 30;
                    frmConfig config = OpenConfig(main);
                    UserWT31 panel = (UserWT31)UI.Get<Panel>(config, "panel1").Controls[0];
                    Assert.True(UI.WaitFor(() => UI.Get<ComboBox>(panel, "cmbBaudWT31").SelectedIndex == 1 && UI.Get<TextBox>(panel, "txtFilterParam").Text == "30"));
                    Assert.Equal(6, UI.Get<ComboBox>(panel, "cmbRateWT31").SelectedIndex);

                    // An empty filter value and then an out-of-range one are both sent; neither
                    // may reach the sensor, which the FILTERPARAM check further down confirms is
                    // still 30.
                    UI.Get<TextBox>(panel, "txtFilterParam").Text = "";
                    UI.Click(panel, "btnFilterSetUp_Click");
                    UI.Get<TextBox>(panel, "txtFilterParam").Text = "40000";
                    UI.Click(panel, "btnFilterSetUp_Click");
                    // The list index is not written as is: selecting baud index 0 arrives as 2 in
                    // BAUD.
                    UI.Get<ComboBox>(panel, "cmbBaudWT31").SelectedIndex = 0;
                    Assert.True(UI.WaitFor(() => link.Sensor.Regs[(int)Reg.BAUD] == 2));
                    Assert.Equal(30, link.Sensor.Regs[(int)Reg.FILTERPARAM]);
                    // The first item of the status strip reports the result of the last operation.
                    Assert.Equal("Set up OK!", config.Controls.OfType<StatusStrip>().First().Items[0].Text);

                    // An empty Y minimum makes the alarm set show a message, with nothing written,
                    // not even the valid X limits.
                    UI.Click(panel, "btnAlarm_Click");
                    Alarm alarm = UI.Open<Alarm>();
                    UI.Get<TextBox>(alarm, "txtXMin").Text = "-10";
                    UI.Get<TextBox>(alarm, "txtXMax").Text = "10";
                    UI.Get<TextBox>(alarm, "txtYMin").Text = "";
                    UI.Get<TextBox>(alarm, "txtYMax").Text = "45.5";
                    Assert.NotNull(UI.MessageOf(() => UI.Click(alarm, "btnSet_Click")));
                    Assert.Equal(0, link.Sensor.Regs[(int)Reg.XMIN]);
                    UI.Get<TextBox>(alarm, "txtYMin").Text = "-45.5";
                    UI.Click(alarm, "btnSet_Click");
                    // Thresholds are typed in degrees and reach the sensor as counts: 45.5 becomes
                    // 8288 and ±10 becomes ±1821, and negative degrees give negative counts.
                    Assert.True(UI.WaitFor(() => link.Sensor.Regs[(int)Reg.YMAX] == 8288));
                    Assert.Equal(new short[] { -1821, 1821, -8288 }, new[] { Reg.XMIN, Reg.XMAX, Reg.YMIN }.Select(r => link.Sensor.Regs[(int)r]));
                    alarm.Close();
                    config.Close();
                    main.Close();
                }
            });
        }

        [Fact]
        public void ConfigWindowOfJY61ReadsTheBaudAndCalibrates()
        {
            UI.Run(() =>
            {
                using (SensorLink link = new SensorLink())
                {
                    Common.ModulType = TypeEnum.ModelType.JY61;
                    Main main = UI.MainOn(SensorLink.Port);
                    frmConfig config = OpenConfig(main);
                    UserJY61 panel = (UserJY61)UI.Get<Panel>(config, "panel1").Controls[0];
                    ComboBox baud = UI.Get<ComboBox>(panel, "cmbBaudJY61");
                    // Index 1 of the baud list is what the sensor's initial BAUD of 6 is shown as.
                    Assert.True(UI.WaitFor(() => baud.SelectedIndex == 1));
                    Assert.Equal(6, link.Sensor.Regs[(int)Reg.BAUD]);
                    baud.SelectedIndex = 0;
                    // One wait covers both actions: the baud change writes 2 for index 0, and the
                    // accelerometer calibration sets CALSW to 1.
                    UI.Click(panel, "btnAccCalibrate_Click");
                    Assert.True(UI.WaitFor(() => link.Sensor.Regs[(int)Reg.BAUD] == 2 && link.Sensor.Regs[(int)Reg.CALSW] == 1));
                    config.Close();
                    main.Close();
                }
            });
        }

        [Fact]
        public void ConfigWindowOfModbusReadsAndMovesTheDeviceAddress()
        {
            UI.Run(() =>
            {
                using (SensorLink link = new SensorLink("modbus"))
                {
                    // The module type is set before Main opens so that the configuration window
                    // chooses the Modbus panel for this Modbus link.
                    Common.ModulType = TypeEnum.ModelType.Modbus;
                    Main main = UI.MainOn(SensorLink.Port);
                    frmConfig config = OpenConfig(main);
                    UserModbus panel = (UserModbus)UI.Get<Panel>(config, "panel1").Controls[0];
                    TextBox addr = UI.Get<TextBox>(panel, "txtAddr");
                    // The address box shows hex text: "50" here, and the later "51" arrives as
                    // 0x51 in IICADDR.
                    Assert.True(UI.WaitFor(() => addr.Text == "50" && UI.Get<ComboBox>(panel, "cmbBaudModbus").SelectedIndex == 1));
                    Assert.Equal("Read Configuration Completed", config.Controls.OfType<StatusStrip>().First().Items[0].Text);

                    // A non-hex address is tried first; the test then expects only the "51" write
                    // to show up.
                    addr.Text = "zz";
                    UI.Click(panel, "btnAddrSet_Click");
                    addr.Text = "51";
                    UI.Click(panel, "btnAddrSet_Click");
                    Assert.True(UI.WaitFor(() => link.Sensor.Regs[(int)Reg.IICADDR] == 0x51));
                    // After the move, the device number in Common follows the new address, and the
                    // calibration that follows still reaches the sensor under it.
                    Assert.Equal("51", Common.Modul_No);
                    UI.Click(panel, "btnAccCalibrate_Click");
                    Assert.True(UI.WaitFor(() => link.Sensor.Regs[(int)Reg.CALSW] == 1));
                    Assert.Equal("Set up OK!", config.Controls.OfType<StatusStrip>().First().Items[0].Text);
                    config.Close();
                    main.Close();
                }
            });
        }

        [Fact]
        public void RegisterWindowReadsShowsMeaningsWritesAndRefusesTooLargeValues()
        {
            UI.Run(() =>
            {
                using (SensorLink link = new SensorLink())
                {
                    Main main = UI.MainOn(SensorLink.Port);
                    UI.Click(main, "mnuRegister_Click");
                    Other.Develop develop = UI.Open<Other.Develop>();
                    // Agreement index 0 suits this non-Modbus link; the Modbus register test
                    // further down uses index 2.
                    UI.Get<ComboBox>(develop, "cmbAgreement").SelectedIndex = 0;
                    ListView list = UI.Get<ListView>(develop, "listViewData");
                    // In the default register file, rows are indexed by register number, so Reg
                    // values select rows directly.
                    list.Items[(int)Reg.Roll].Selected = true;
                    UI.Click(develop, "listViewData_Click");
                    Assert.True(UI.WaitFor(() => list.Items[(int)Reg.Roll].SubItems[4].Text.EndsWith(" deg")));
                    // Column 4 holds the meaning as a number followed by " deg"; it must equal the
                    // raw column 2 value times 180 / 32768, so a raw 16384 shows as 90 deg.
                    double shown = double.Parse(list.Items[(int)Reg.Roll].SubItems[4].Text.Split(' ')[0]);
                    Assert.Equal(short.Parse(list.Items[(int)Reg.Roll].SubItems[2].Text) / 32768.0 * 180, shown, 0.01);

                    // cmbRegister is also indexed by register number in the default file.
                    UI.Get<ComboBox>(develop, "cmbRegister").SelectedIndex = (int)Reg.CALSTATICTHRESHOLD;
                    // 40000 does not fit a short, so the set shows a message and the register
                    // stays 0.
                    UI.Get<TextBox>(develop, "txtValue").Text = "40000";
                    Assert.NotNull(UI.MessageOf(() => UI.Click(develop, "btnSetValue_Click")));
                    Assert.Equal(0, link.Sensor.Regs[(int)Reg.CALSTATICTHRESHOLD]);
                    UI.Get<TextBox>(develop, "txtValue").Text = "1234";
                    UI.Click(develop, "btnSetValue_Click");
                    // A valid value appears in the raw column and on the sensor.
                    Assert.True(UI.WaitFor(() => list.Items[(int)Reg.CALSTATICTHRESHOLD].SubItems[2].Text == "1234"));
                    Assert.Equal(1234, link.Sensor.Regs[(int)Reg.CALSTATICTHRESHOLD]);

                    // The loop on Yaw shows Yaw moving and TEMP (the row after it) only at the stand-in's 2500.
                    list.Items[(int)Reg.Yaw].Selected = true;
                    UI.Click(develop, "listViewData_Click");
                    // The same button starts and stops the loop; once the loop has stopped, the
                    // button reads "Loop Read" again.
                    UI.Click(develop, "btnLoopRead_Click");
                    string yaw = null;
                    HashSet<string> temps = new HashSet<string>();
                    Assert.True(UI.WaitFor(() => (yaw = list.Items[(int)Reg.Yaw].SubItems[2].Text) != ""));
                    // The condition never holds, so this call only samples the TEMP cell until its
                    // 1500 limit runs out, collecting every distinct text it sees.
                    UI.WaitFor(() => { temps.Add(list.Items[(int)Reg.TEMP].SubItems[2].Text); return false; }, 1500);
                    Assert.True(UI.WaitFor(() => list.Items[(int)Reg.Yaw].SubItems[2].Text != yaw));
                    Assert.Equal(new[] { "2500" }, temps);

                    // Stop Read clicked while a poll is under way runs inside the tick's DoEvents; no read follows it.
                    Timer timer = UI.Get<Timer>(develop, "timerRead");
                    // Delegates with the same target and method compare equal, so a freshly
                    // created one removes the private handler; adding it back after the new
                    // handler means each tick first queues a Stop click.
                    EventHandler tick = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), develop, "timerRead_Tick");
                    timer.Tick -= tick;
                    timer.Tick += (s, e) => develop.BeginInvoke((Action)(() => UI.Click(develop, "btnLoopRead_Click")));
                    timer.Tick += tick;
                    Assert.True(UI.WaitFor(() => UI.Get<Button>(develop, "btnLoopRead").Text == "Loop Read"));
                    // After a settle pause, the link's read count is taken, and it must stay the
                    // same for the next second.
                    Common.DelayTimes(300);
                    int reads = link.Reads;
                    Common.DelayTimes(1000);
                    Assert.Equal(reads, link.Reads);
                    develop.Close();
                    // The protocol's private raw-data flag is read by field name and must be off
                    // once the register window has closed.
                    Assert.False(UI.Get<bool>(Common.comProtocol, "bolRawData"));
                    main.Close();
                }
            });
        }

        [Fact]
        public void RegisterWindowWorksInModbusFramingAndLoadsAnotherRegisterFile()
        {
            UI.Run(() =>
            {
                using (SensorLink link = new SensorLink("modbus"))
                {
                    Main main = UI.MainOn(SensorLink.Port);
                    UI.Click(main, "mnuRegister_Click");
                    Other.Develop develop = UI.Open<Other.Develop>();
                    // Index 2 sets the Modbus agreement to match the link.
                    UI.Get<ComboBox>(develop, "cmbAgreement").SelectedIndex = 2;
                    ListView list = UI.Get<ListView>(develop, "listViewData");
                    list.Items[(int)Reg.IICADDR].Selected = true;
                    UI.Click(develop, "listViewData_Click");
                    // In this mode the address register reads back as "80", the decimal text of
                    // 0x50.
                    Assert.True(UI.WaitFor(() => list.Items[(int)Reg.IICADDR].SubItems[2].Text == "80"));
                    UI.Get<ComboBox>(develop, "cmbRegister").SelectedIndex = (int)Reg.RRATE;
                    UI.Get<TextBox>(develop, "txtValue").Text = "9";
                    UI.Click(develop, "btnSetValue_Click");
                    Assert.True(UI.WaitFor(() => list.Items[(int)Reg.RRATE].SubItems[2].Text == "9"));
                    Assert.Equal(9, link.Sensor.Regs[(int)Reg.RRATE]);
                    // Setting index 0 before the load lets the next step show that the file's own
                    // Agreement=2 is what later writes use, because the write after init still
                    // reaches the Modbus sensor.
                    UI.Get<ComboBox>(develop, "cmbAgreement").SelectedIndex = 0;

                    string file = System.IO.Path.GetTempFileName();
                    // The file lists registers 0 and 3 only, so the list gets two rows whose
                    // places, 0 and 1, no longer equal their register numbers.
                    System.IO.File.WriteAllText(file, "[SystemSetting]\nAgreement=2\n[ModbusSetting]\nWriteCommand=06\n[registerInFo]\nregister_0=SAVE\nregister_3=RRATE,x*2\n");
                    UI.Call(develop, "init", file);
                    Assert.Equal(new[] { "SAVE", "RRATE" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                    // Set names the register of the chosen row (3, not the row's place), and none when no row is chosen.
                    UI.Get<TextBox>(develop, "txtValue").Text = "5";
                    Assert.NotNull(UI.MessageOf(() => UI.Click(develop, "btnSetValue_Click")));
                    // Row 1 of cmbRegister is register 3 (RRATE); CALSW staying 0 shows that no
                    // other register was written.
                    UI.Get<ComboBox>(develop, "cmbRegister").SelectedIndex = 1;
                    UI.Get<TextBox>(develop, "txtValue").Text = "5";
                    UI.Click(develop, "btnSetValue_Click");
                    Assert.True(UI.WaitFor(() => link.Sensor.Regs[(int)Reg.RRATE] == 5));
                    Assert.Equal(0, link.Sensor.Regs[(int)Reg.CALSW]);
                    develop.Close();
                    main.Close();
                }
            });
        }

        [Fact]
        public void SearchFindsTheStreamingSensorsPortAndRate()
        {
            UI.Run(() =>
            {
                using (new SensorLink())
                {
                    // Main opens without a port here, because the search itself has to find
                    // SensorLink.Port.
                    Main main = new Main();
                    main.Show();
                    // The baud is set as text before the search; the result has to land both in
                    // Common and in the window's current port.
                    UI.Get<ComboBox>(main, "cbBaud").Text = "9600";
                    UI.Click(main, "btnSearch_Click");
                    Assert.Equal(SensorLink.Port, Common.comName);
                    Assert.Equal(9600, Common.iBaudRate);
                    Assert.Equal(SensorLink.Port, UI.Get<cSerialPort>(main, "curPort").sName);
                    main.Close();
                }
            });
        }

        [Fact]
        public void SearchFallsBackToModbusAndFindsTheDeviceAddress()
        {
            UI.Run(() =>
            {
                using (SensorLink link = new SensorLink("modbus"))
                {
                    // A non-default address proves the search really read it: 0x52 comes back as
                    // the text "52", and WitAccModbus is picked both in Common and in the type
                    // list.
                    link.Sensor.Regs[(int)Reg.IICADDR] = 0x52;
                    Main main = new Main();
                    main.Show();
                    UI.Click(main, "btnSearch_Click");
                    Assert.Equal(TypeEnum.ModelType.WitAccModbus, Common.ModulType);
                    Assert.Equal("52", Common.Modul_No);
                    Assert.Equal("WitAccModbus", UI.Get<ComboBox>(main, "cbType").Text);
                    main.Close();
                }
            });
        }

        [Fact]
        public void BluetoothSetUpRunsTheAdaptersATSequenceAndTakesThePort()
        {
            UI.Run(() =>
            {
                using (new SensorLink("bt"))
                {
                    Main main = UI.MainOn(SensorLink.Port);
                    UI.Click(main, "mnuBle_Click");
                    // After the Bluetooth set-up, the baud in Common is 115200 and the window's
                    // current port is the sensor's port.
                    Assert.Equal(115200, Common.iBaudRate);
                    Assert.Equal(SensorLink.Port, UI.Get<cSerialPort>(main, "curPort").sName);
                    main.Close();
                }
            });
        }

        [Fact]
        public void SimulatorMovesTheAnglesWithNoPort()
        {
            UI.Run(() =>
            {
                // No SensorLink is opened: the simulator has to feed the decoder on its own, so
                // roll must first get a value and then change.
                Main main = new Main();
                main.Show();
                UI.Click(main, "mnuSimulator_Click");
                dataProcessing data = UI.Get<dataProcessing>(main, "DataProcess");
                Assert.True(UI.WaitFor(() => data.Angle_str[0] != ""));
                string roll = data.Angle_str[0];
                Assert.True(UI.WaitFor(() => data.Angle_str[0] != roll));
                main.Close();
            });
        }

        [Fact]
        public void Control3DSendsThePoseToTheViewerPort()
        {
            UI.Run(() =>
            {
                // The test binds loopback port 2008 itself, where the viewer would listen, before
                // Main starts sending.
                using (UdpClient viewer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 2008)))
                using (new SensorLink())
                {
                    Main main = UI.MainOn(SensorLink.Port);
                    UI.Click(main, "mnu3D_Click");
                    IAsyncResult pending = viewer.BeginReceive(null, null);
                    Assert.True(UI.WaitFor(() => pending.IsCompleted));
                    IPEndPoint from = null;
                    byte[] frame = viewer.EndReceive(pending, ref from);
                    // One datagram of 81 bytes: the 0x0C marker, then ten eight-byte doubles.
                    Assert.Equal(81, frame.Length);
                    Assert.Equal(0x0C, frame[0]);
                    // The quaternion starts at byte 49 (1 + 6 × 8, after the position and scale)
                    // and takes four doubles; a unit quaternion's squares sum to 1, checked to six
                    // decimals.
                    double[] q = Enumerable.Range(0, 4).Select(i => BitConverter.ToDouble(frame, 49 + i * 8)).ToArray();
                    Assert.Equal(1, q.Sum(v => v * v), 6);
                    main.Close();
                }
            });
        }

        [Fact]
        public void ChartDrawsTheAcceleration()
        {
            UI.Run(() =>
            {
                using (new SensorLink())
                {
                    Main main = UI.MainOn(SensorLink.Port);
                    UI.Click(main, "mnuChart_Click");
                    FrmEnlargeChart chart = UI.Open<FrmEnlargeChart>();
                    // The chart's private series map is read by field name; each key holds the
                    // points plotted for one series.
                    var series = UI.Get<System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Drawing.PointF>>>(UI.Get<AccChart>(chart, "chart"), "series");
                    Assert.True(UI.WaitFor(() => series["az"].Count > 2));
                    // At least three az points must be drawn, the last one between 0.5 and 1.01.
                    Assert.InRange(series["az"].Last().Y, 0.5, 1.01);
                    main.Close();
                }
            });
        }

        [Fact]
        public void SerialWriteSendsTheHexBytes()
        {
            UI.Run(() =>
            {
                using (SensorLink link = new SensorLink())
                {
                    Main main = UI.MainOn(SensorLink.Port);
                    UI.Click(main, "mnuComWrite_Click");
                    FrmComWrite write = UI.Open<FrmComWrite>();
                    UInputbox.UTextBox box = UI.Get<UInputbox.UTextBox>(write, "uTextBox1");
                    // The text is given as hex bytes, and the test expects the write to set
                    // IICADDR on the sensor to 0x33.
                    box.TextEdit = "FF AA 1A 33 00";
                    // The input box's only Button is its send button, so First() finds it.
                    box.Controls.OfType<Button>().First().PerformClick();
                    Assert.True(UI.WaitFor(() => link.Sensor.Regs[(int)Reg.IICADDR] == 0x33));
                    main.Close();
                }
            });
        }

        [Fact]
        public void CalibrationButtonsWriteTheirRegister()
        {
            UI.Run(() =>
            {
                using (SensorLink link = new SensorLink())
                {
                    Main main = UI.MainOn(SensorLink.Port);
                    UI.Click(main, "mnuCal_Click");
                    FrmCal cal = UI.Open<FrmCal>();
                    // The button is found by its caption; a click must set CALSW to 0x0b.
                    cal.Controls.OfType<Button>().First(b => b.Text == "X轴负校准").PerformClick();
                    Assert.True(UI.WaitFor(() => link.Sensor.Regs[(int)Reg.CALSW] == 0x0b));
                    main.Close();
                }
            });
        }

        [Fact]
        public void BindShowsTheChosenDevicesAndRenamingAPortIsKept()
        {
            UI.Run(() =>
            {
                using (new SensorLink())
                {
                    Main main = UI.MainOn(SensorLink.Port);
                    // WithModal runs the click, and the second argument handles the modal dialog
                    // it opens, here by pressing OK.
                    UI.WithModal(() => UI.Click(main, "mnuBind_Click"), f => { UI.Click(f, "btnOK_Click"); return true; });
                    // The status label lists bound ports separated by '|', and the sensor's port
                    // has to be among them.
                    Assert.Contains(SensorLink.Port, UI.Get<ToolStripStatusLabel>(main, "lblStatus").Text.Split('|'));

                    UserControl list = UI.Get<UserControl>(main, "uHidCheckList1");
                    // The rename handler is called directly, with a menu item whose Tag is the
                    // port twice joined by '|'.
                    ToolStripMenuItem rename = new ToolStripMenuItem { Tag = SensorLink.Port + "|" + SensorLink.Port };
                    UI.WithModal(() => UI.Call(list, "menu_Click", rename, EventArgs.Empty), f =>
                    {
                        UI.Get<TextBox>(f, "txtVal").Text = "Left leg";
                        UI.Click(f, "btnOK_Click");
                        return true;
                    });
                    // Closing Main and opening a new one shows that "Left leg" was stored and is
                    // loaded again, not just shown once.
                    main.Close();
                    main = new Main();
                    main.Show();
                    Assert.Contains(UI.Get<UserControl>(main, "uHidCheckList1").Controls.Find("panel2", true)[0].Controls.Cast<Control>(), c => c.Text == "Left leg");
                    main.Close();
                }
            });
        }
    }
}
