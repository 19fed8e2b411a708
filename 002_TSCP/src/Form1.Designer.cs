namespace TSCP
{
    partial class Form1
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TrackBar trackBar_Chg;
        private System.Windows.Forms.Label label_low;
        private System.Windows.Forms.Label label_1;
        private System.Windows.Forms.Label label_2;
        private System.Windows.Forms.Label label_3;
        private System.Windows.Forms.Label label_4;
        private System.Windows.Forms.Label label_5;
        private System.Windows.Forms.Label label_high;
        private System.Windows.Forms.Button button_Ini;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_Left;
        private System.Windows.Forms.Button button_Right;
        private System.Windows.Forms.Label label_FWVerion;
        private System.Windows.Forms.Label label_OptionVer;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label explanation;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 修改這個方法的內容
        /// 不要使用程式碼編輯器。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.trackBar_Chg = new System.Windows.Forms.TrackBar();
            this.label_low = new System.Windows.Forms.Label();
            this.label_high = new System.Windows.Forms.Label();
            this.button_Ini = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_Left = new System.Windows.Forms.Button();
            this.button_Right = new System.Windows.Forms.Button();
            this.label_FWVerion = new System.Windows.Forms.Label();
            this.label_OptionVer = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label_1 = new System.Windows.Forms.Label();
            this.label_2 = new System.Windows.Forms.Label();
            this.label_3 = new System.Windows.Forms.Label();
            this.label_4 = new System.Windows.Forms.Label();
            this.label_5 = new System.Windows.Forms.Label();
            this.explanation = new System.Windows.Forms.Label();

            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Chg)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();

            // 
            // trackBar_Chg
            // 
            resources.ApplyResources(this.trackBar_Chg, "trackBar_Chg");
            this.trackBar_Chg.BackColor = System.Drawing.Color.LightSeaGreen;
            this.trackBar_Chg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trackBar_Chg.LargeChange = 0;
            this.trackBar_Chg.Maximum = 5;
            this.trackBar_Chg.Minimum = 1;
            this.trackBar_Chg.Name = "trackBar_Chg";
            this.trackBar_Chg.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar_Chg.Value = 3;
            this.trackBar_Chg.ValueChanged += new System.EventHandler(this.trackBar_Chg_ValueChanged_1);
            this.trackBar_Chg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar_Chg_MouseDown);

            // 
            // label_low
            // 
            resources.ApplyResources(this.label_low, "label_low");
            this.label_low.Name = "label_low";

            // 
            // label_high
            // 
            resources.ApplyResources(this.label_high, "label_high");
            this.label_high.Name = "label_high";

            // 
            // button_Ini
            // 
            this.button_Ini.BackColor = System.Drawing.Color.AliceBlue;
            resources.ApplyResources(this.button_Ini, "button_Ini");
            this.button_Ini.ForeColor = System.Drawing.Color.Black;
            this.button_Ini.Name = "button_Ini";
            this.button_Ini.UseVisualStyleBackColor = false;
            this.button_Ini.Click += new System.EventHandler(this.button_Ini_Click);

            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.Controls.Add(this.button_Cancel);
            this.panel1.Controls.Add(this.button_OK);
            this.panel1.Controls.Add(this.button_Save);
            this.panel1.Controls.Add(this.button_Ini);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";

            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.White;
            this.button_Cancel.ForeColor = System.Drawing.Color.Black;

            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);

            // 
            // button_OK
            // 
            this.button_OK.BackColor = System.Drawing.Color.White;
            this.button_OK.ForeColor = System.Drawing.Color.Black;
            

            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = false;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);

            // 
            // button_Save
            // 
            this.button_Save.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.button_Save, "button_Save");
            this.button_Save.ForeColor = System.Drawing.Color.Black;
            
            this.button_Save.Name = "button_Save";
            this.button_Save.UseVisualStyleBackColor = false;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);

            // 
            // button_Left
            // 
            this.button_Left.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.button_Left, "button_Left");
            this.button_Left.Name = "button_Left";
            this.button_Left.UseVisualStyleBackColor = false;
            this.button_Left.Click += new System.EventHandler(this.button_Left_Click);

            // 
            // button_Right
            // 
            this.button_Right.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.button_Right, "button_Right");
            this.button_Right.Name = "button_Right";
            this.button_Right.UseVisualStyleBackColor = false;
            this.button_Right.Click += new System.EventHandler(this.button_Right_Click);

            // 
            // label_FWVerion
            // 
            resources.ApplyResources(this.label_FWVerion, "label_FWVerion");
            this.label_FWVerion.ForeColor = System.Drawing.Color.Black;
            this.label_FWVerion.Name = "label_FWVerion";

            // 
            // label_OptionVer
            // 
            resources.ApplyResources(this.label_OptionVer, "label_OptionVer");
            this.label_OptionVer.ForeColor = System.Drawing.Color.Black;
            this.label_OptionVer.Name = "label_OptionVer";

            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.LightSeaGreen;
            this.groupBox1.Controls.Add(this.trackBar_Chg);
            this.groupBox1.Controls.Add(this.button_Left);
            this.groupBox1.Controls.Add(this.button_Right);
            this.groupBox1.Controls.Add(this.label_low);
            this.groupBox1.Controls.Add(this.label_1);
            this.groupBox1.Controls.Add(this.label_2);
            this.groupBox1.Controls.Add(this.label_3);
            this.groupBox1.Controls.Add(this.label_4);
            this.groupBox1.Controls.Add(this.label_5);
            this.groupBox1.Controls.Add(this.label_high);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;


            // 
            // label_1
            // 
            resources.ApplyResources(this.label_1, "label_1");
            this.label_1.Name = "label_1";

            // 
            // label_2
            // 
            resources.ApplyResources(this.label_2, "label_2");
            this.label_2.Name = "label_2";

            // 
            // label_3
            // 
            resources.ApplyResources(this.label_3, "label_3");
            this.label_3.Name = "label_3";

            // 
            // label_4
            // 
            resources.ApplyResources(this.label_4, "label_4");
            this.label_4.Name = "label_4";

            // 
            // label_5
            // 
            resources.ApplyResources(this.label_5, "label_5");
            this.label_5.Name = "label_5";

            // 
            // explanation
            // 
            resources.ApplyResources(this.explanation, "explanation"); 
            this.explanation.Name = "explanation";

            //
            // Form1
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.SlateGray;
            this.Controls.Add(this.explanation);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label_OptionVer);
            this.Controls.Add(this.label_FWVerion);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);

            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Chg)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
