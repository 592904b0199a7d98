// Stand-in for the outside library UInputbox: a caption, an edit box and a button that hands on the edit box's text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UInputbox
{
    public class UTextBox : UserControl
    {
        public delegate void BtnClickEventHandler(string txtVal);
        public event BtnClickEventHandler BtnClick;

        private Label lblCaption = new Label();
        private TextBox txtEdit = new TextBox();
        private Button btn = new Button();
        private byte type = 0;

        public UTextBox()
        {
            lblCaption.Dock = DockStyle.Left;
            btn.Dock = DockStyle.Right;
            txtEdit.Dock = DockStyle.Fill;
            Controls.Add(txtEdit);
            Controls.Add(btn);
            Controls.Add(lblCaption);
            txtEdit.KeyPress += txtEdit_KeyPress;
            btn.Click += (s, e) => { if (BtnClick != null) BtnClick(txtEdit.Text); };
        }

        /// <summary>type 6 lets only hex digits and spaces be typed; type 0 any text.</summary>
        public void Init(byte type, double min, double max, string text)
        {
            this.type = type;
            txtEdit.Text = text;
        }

        private void txtEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (type == 6 && !Uri.IsHexDigit(e.KeyChar) && e.KeyChar != ' ' && e.KeyChar != (char)8)
                e.Handled = true;
        }

        public int Text_ID { get; set; }
        public string TextTipMessage { get; set; }
        public HorizontalAlignment TextAlign { get { return txtEdit.TextAlign; } set { txtEdit.TextAlign = value; } }
        public Color TextBackColor { get { return txtEdit.BackColor; } set { txtEdit.BackColor = value; } }
        public Color TextForeColor { get { return txtEdit.ForeColor; } set { txtEdit.ForeColor = value; } }
        public BorderStyle TextBorderStyle { get { return txtEdit.BorderStyle; } set { txtEdit.BorderStyle = value; } }
        public string TextButtonText { get { return btn.Text; } set { btn.Text = value; } }
        public bool TextShowButton { get { return btn.Visible; } set { btn.Visible = value; } }
        public string TextCaption { get { return lblCaption.Text; } set { lblCaption.Text = value; } }
        public ContentAlignment TextCaptionAlign { get { return lblCaption.TextAlign; } set { lblCaption.TextAlign = value; } }
        public bool TextCaptionVisible { get { return lblCaption.Visible; } set { lblCaption.Visible = value; } }
        public int TextCaptionWidth { get { return lblCaption.Width; } set { lblCaption.Width = value; } }
        public string TextEdit { get { return txtEdit.Text; } set { txtEdit.Text = value; } }
        public int TextMaxLength { get { return txtEdit.MaxLength; } set { txtEdit.MaxLength = value; } }
        public bool TextMultiline { get { return txtEdit.Multiline; } set { txtEdit.Multiline = value; } }
        public ScrollBars TextScrollBars { get { return txtEdit.ScrollBars; } set { txtEdit.ScrollBars = value; } }
    }
}
