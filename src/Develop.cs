/*
 * Shows every Reg register as a grid row with its raw value, a scale and the scaled value, and
 * lets the user pick a register in the combo box and write a short to it. Reads and writes leave
 * the form only by raising ReadReg and WriteReg, and UpdateReg takes a register address with its
 * raw value and refreshes that row.
 */
using System;
using System.Windows.Forms;

namespace MiniIMU
{
    public partial class Develop : Form
    {
        private delegate void CopeSensorDataHandle(byte[] byteTemp);

        public event WirteRegHandler WriteReg;
        public event ReadRegHandler ReadReg;


        /// <summary>
        /// The address doubles as the row index, and the check skips the grid's last row and any
        /// address past it, so such values are dropped.
        /// </summary>
        public void UpdateReg(byte Addr, short sData)
        {
            try
            {
                int n = Addr;

                if (n >= dvRegView.Rows.Count - 1)
                    return;

                dvRegView.Rows[n].Cells[1].Value = sData.ToString();
                double d = double.Parse(dvRegView.Rows[n].Cells[2].Value.ToString());

                // The value is raw times the row's scale: raw 1000 with scale 0.00549 shows 5.49,
                // while rows left at scale 0 show 0 until their scale is edited.
                dvRegView.Rows[n].Cells[3].Value = sData * d;
                
            }
            finally
            {
            }
        }


        public delegate sbyte WirteRegHandler(byte addr, short sData);

        public delegate void ReadRegHandler(byte addr);


        public Develop()
        {
            InitializeComponent();
            // Combo items and grid rows are added in the same order, so a combo index and a row
            // index name the same register.
            foreach (string item in System.Enum.GetNames(typeof(Reg)))
            {
                cbRegSet.Items.Add(item);

                int index = this.dvRegView.Rows.Add();
                this.dvRegView.Rows[index].Cells[0].Value = item; 
                this.dvRegView.Rows[index].Cells[1].Value = "0";
                this.dvRegView.Rows[index].Cells[2].Value = "0";
                this.dvRegView.Rows[index].Cells[3].Value = "0";

            }
            // Rows are indexed by register address; the angle limits count 0.00549 degrees.
            this.dvRegView.Rows[(int)Reg.DELAYT].Cells[2].Value = "1";
            this.dvRegView.Rows[(int)Reg.XMIN].Cells[2].Value = "0.00549";
            this.dvRegView.Rows[(int)Reg.XMAX].Cells[2].Value = "0.00549";
            this.dvRegView.Rows[(int)Reg.BATVAL].Cells[2].Value = "1";
            this.dvRegView.Rows[(int)Reg.ALARMPIN].Cells[2].Value = "1";
            this.dvRegView.Rows[(int)Reg.YMIN].Cells[2].Value = "0.00549";
            this.dvRegView.Rows[(int)Reg.YMAX].Cells[2].Value = "0.00549";
            this.dvRegView.Rows[(int)Reg.GYROZSCALE].Cells[2].Value = "1";
            this.dvRegView.Rows[(int)Reg.GYROCALITHR].Cells[2].Value = "1";
            this.dvRegView.Rows[(int)Reg.ALARMLEVEL].Cells[2].Value = "1";

        }

        private void dvRegView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row indexes from Count-4 up are clamped, so clicking any of the last four rows reads
            // the register at index Count-4.
            if (dvRegView.CurrentRow.Index < cbRegSet.Items.Count-4)
                ReadReg((byte)dvRegView.CurrentRow.Index);
            else
                ReadReg((byte)(cbRegSet.Items.Count - 4));
        }

        private void cbRegSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbRegSet.Text = dvRegView.Rows[cbRegSet.SelectedIndex].Cells[1].Value.ToString();
        }

        private void button20_Click(object sender, EventArgs e)
        {
            // short.Parse throws unless the box holds a whole number from -32768 to 32767. After
            // the write the register is read back, with the same clamp as a cell click.
            WriteReg((byte)cbRegSet.SelectedIndex, short.Parse(tbRegSet.Text));
            if (cbRegSet.SelectedIndex < cbRegSet.Items.Count - 4)
                ReadReg((byte)cbRegSet.SelectedIndex);
            else
                ReadReg((byte)(cbRegSet.Items.Count - 4));
        }

        private void cbRegSet_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Puts the selected register's raw cell into the box, ready for editing and writing.
            tbRegSet.Text = dvRegView.Rows[cbRegSet.SelectedIndex].Cells[1].Value.ToString();
        }

        private void Develop_Load(object sender, EventArgs e)
        {
            Icon = Public.Common.ModularIco;
        }
    }
}
