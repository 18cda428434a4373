namespace plusBoxPDAClient
{
    public partial class FrmItemDetail
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel6 = new System.Windows.Forms.Panel();
            this.llEAN = new System.Windows.Forms.LinkLabel();
            this.lbName = new System.Windows.Forms.Label();
            this.lbDescription = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbCode = new System.Windows.Forms.Label();
            this.llStock = new System.Windows.Forms.LinkLabel();
            this.btnStornoInsert = new System.Windows.Forms.Button();
            this.lbVlozit = new System.Windows.Forms.Label();
            this.tbNumber = new System.Windows.Forms.TextBox();
            this.lbMJ = new System.Windows.Forms.Label();
            this.lbUnit = new System.Windows.Forms.Label();
            this.lbIndQty = new System.Windows.Forms.Label();
            this.lbSupplier = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Black;
            this.panel6.Location = new System.Drawing.Point(3, 158);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(228, 1);
            // 
            // llEAN
            // 
            this.llEAN.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.llEAN.Location = new System.Drawing.Point(3, 23);
            this.llEAN.Name = "llEAN";
            this.llEAN.Size = new System.Drawing.Size(125, 20);
            this.llEAN.TabIndex = 318;
            this.llEAN.Text = "EAN";
            this.llEAN.Click += new System.EventHandler(this.llEAN_Click);
            // 
            // lbName
            // 
            this.lbName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbName.Location = new System.Drawing.Point(3, 51);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(228, 31);
            this.lbName.Text = "Název položky";
            // 
            // lbDescription
            // 
            this.lbDescription.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbDescription.Location = new System.Drawing.Point(3, 90);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(228, 44);
            this.lbDescription.Text = "Popis položky";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(3, 45);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(228, 1);
            // 
            // lbCode
            // 
            this.lbCode.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbCode.Location = new System.Drawing.Point(3, 3);
            this.lbCode.Name = "lbCode";
            this.lbCode.Size = new System.Drawing.Size(156, 20);
            this.lbCode.Text = "KOD";
            // 
            // llStock
            // 
            this.llStock.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.llStock.ForeColor = System.Drawing.Color.Black;
            this.llStock.Location = new System.Drawing.Point(134, 23);
            this.llStock.Name = "llStock";
            this.llStock.Size = new System.Drawing.Size(67, 20);
            this.llStock.TabIndex = 317;
            this.llStock.TabStop = false;
            this.llStock.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnStornoInsert
            // 
            this.btnStornoInsert.BackColor = System.Drawing.Color.LightCoral;
            this.btnStornoInsert.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnStornoInsert.Location = new System.Drawing.Point(3, 161);
            this.btnStornoInsert.Name = "btnStornoInsert";
            this.btnStornoInsert.Size = new System.Drawing.Size(63, 25);
            this.btnStornoInsert.TabIndex = 27;
            this.btnStornoInsert.Text = "Storno";
            this.btnStornoInsert.Click += new System.EventHandler(this.btnStornoInsert_Click);
            // 
            // lbVlozit
            // 
            this.lbVlozit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbVlozit.Location = new System.Drawing.Point(79, 166);
            this.lbVlozit.Name = "lbVlozit";
            this.lbVlozit.Size = new System.Drawing.Size(50, 20);
            this.lbVlozit.Text = "Vložit:";
            // 
            // tbNumber
            // 
            this.tbNumber.AcceptsTab = true;
            this.tbNumber.BackColor = System.Drawing.Color.LightGreen;
            this.tbNumber.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tbNumber.Location = new System.Drawing.Point(133, 161);
            this.tbNumber.Multiline = true;
            this.tbNumber.Name = "tbNumber";
            this.tbNumber.Size = new System.Drawing.Size(62, 26);
            this.tbNumber.TabIndex = 36;
            this.tbNumber.TextChanged += new System.EventHandler(this.tbNumber_TextChanged);
            this.tbNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbNumber_KeyPress);
            // 
            // lbMJ
            // 
            this.lbMJ.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbMJ.Location = new System.Drawing.Point(202, 166);
            this.lbMJ.Name = "lbMJ";
            this.lbMJ.Size = new System.Drawing.Size(30, 20);
            this.lbMJ.Text = "ks";
            // 
            // lbUnit
            // 
            this.lbUnit.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbUnit.Location = new System.Drawing.Point(202, 24);
            this.lbUnit.Name = "lbUnit";
            this.lbUnit.Size = new System.Drawing.Size(30, 20);
            this.lbUnit.Text = "ks";
            // 
            // lbIndQty
            // 
            this.lbIndQty.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbIndQty.Location = new System.Drawing.Point(149, 3);
            this.lbIndQty.Name = "lbIndQty";
            this.lbIndQty.Size = new System.Drawing.Size(83, 20);
            this.lbIndQty.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbSupplier
            // 
            this.lbSupplier.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lbSupplier.Location = new System.Drawing.Point(3, 141);
            this.lbSupplier.Name = "lbSupplier";
            this.lbSupplier.Size = new System.Drawing.Size(228, 15);
            this.lbSupplier.Text = "Dodavatel";
            this.lbSupplier.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // FrmItemDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(234, 190);
            this.ControlBox = false;
            this.Controls.Add(this.lbSupplier);
            this.Controls.Add(this.lbIndQty);
            this.Controls.Add(this.btnStornoInsert);
            this.Controls.Add(this.lbVlozit);
            this.Controls.Add(this.lbUnit);
            this.Controls.Add(this.tbNumber);
            this.Controls.Add(this.lbMJ);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.llEAN);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbDescription);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbCode);
            this.Controls.Add(this.llStock);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(10, 97);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmItemDetail";
            this.Load += new System.EventHandler(this.FrmItemDetail_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
