namespace BLL.Client
{
    partial class ucSitesAdd
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSitesAdd));
            this.pcStep1 = new DevExpress.XtraEditors.PanelControl();
            this.luSiteType = new DevExpress.XtraEditors.LookUpEdit();
            this.luSmallType = new DevExpress.XtraEditors.LookUpEdit();
            this.luBigType = new DevExpress.XtraEditors.LookUpEdit();
            this.luCity = new DevExpress.XtraEditors.LookUpEdit();
            this.luPrivince = new DevExpress.XtraEditors.LookUpEdit();
            this.lbMessage = new DevExpress.XtraEditors.LabelControl();
            this.tbxUrlName = new DevExpress.XtraEditors.TextEdit();
            this.tbxUrl = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.pcStep2 = new DevExpress.XtraEditors.PanelControl();
            this.btn_jump = new DevExpress.XtraEditors.SimpleButton();
            this.lbSite = new DevExpress.XtraEditors.LabelControl();
            this.sbDone = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.sbPrev = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pcStep1)).BeginInit();
            this.pcStep1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luSiteType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luSmallType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luBigType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luPrivince.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxUrlName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcStep2)).BeginInit();
            this.pcStep2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pcStep1
            // 
            this.pcStep1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pcStep1.Controls.Add(this.luSiteType);
            this.pcStep1.Controls.Add(this.luSmallType);
            this.pcStep1.Controls.Add(this.luBigType);
            this.pcStep1.Controls.Add(this.luCity);
            this.pcStep1.Controls.Add(this.luPrivince);
            this.pcStep1.Controls.Add(this.lbMessage);
            this.pcStep1.Controls.Add(this.tbxUrlName);
            this.pcStep1.Controls.Add(this.tbxUrl);
            this.pcStep1.Controls.Add(this.labelControl4);
            this.pcStep1.Controls.Add(this.labelControl3);
            this.pcStep1.Controls.Add(this.labelControl2);
            this.pcStep1.Controls.Add(this.labelControl1);
            this.pcStep1.Controls.Add(this.btnNext);
            this.pcStep1.Location = new System.Drawing.Point(3, 3);
            this.pcStep1.Name = "pcStep1";
            this.pcStep1.Size = new System.Drawing.Size(441, 328);
            this.pcStep1.TabIndex = 16;
            // 
            // luSiteType
            // 
            this.luSiteType.Location = new System.Drawing.Point(302, 125);
            this.luSiteType.Name = "luSiteType";
            this.luSiteType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luSiteType.Properties.NullText = "网站类别";
            this.luSiteType.Size = new System.Drawing.Size(100, 21);
            this.luSiteType.TabIndex = 5;
            // 
            // luSmallType
            // 
            this.luSmallType.Location = new System.Drawing.Point(196, 125);
            this.luSmallType.Name = "luSmallType";
            this.luSmallType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luSmallType.Properties.NullText = "网站分类";
            this.luSmallType.Size = new System.Drawing.Size(100, 21);
            this.luSmallType.TabIndex = 4;
            // 
            // luBigType
            // 
            this.luBigType.Location = new System.Drawing.Point(77, 125);
            this.luBigType.Name = "luBigType";
            this.luBigType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luBigType.Properties.NullText = "网站分类";
            this.luBigType.Size = new System.Drawing.Size(113, 21);
            this.luBigType.TabIndex = 3;
            this.luBigType.EditValueChanged += new System.EventHandler(this.luBigType_EditValueChanged);
            // 
            // luCity
            // 
            this.luCity.Location = new System.Drawing.Point(199, 176);
            this.luCity.Name = "luCity";
            this.luCity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luCity.Properties.NullText = "选择城市";
            this.luCity.Size = new System.Drawing.Size(97, 21);
            this.luCity.TabIndex = 7;
            // 
            // luPrivince
            // 
            this.luPrivince.Location = new System.Drawing.Point(77, 176);
            this.luPrivince.Name = "luPrivince";
            this.luPrivince.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luPrivince.Properties.NullText = "选择地区";
            this.luPrivince.Size = new System.Drawing.Size(116, 21);
            this.luPrivince.TabIndex = 6;
            this.luPrivince.EditValueChanged += new System.EventHandler(this.luPrivince_EditValueChanged);
            // 
            // lbMessage
            // 
            this.lbMessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lbMessage.Location = new System.Drawing.Point(303, 220);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(4, 14);
            this.lbMessage.TabIndex = 28;
            this.lbMessage.Text = " ";
            // 
            // tbxUrlName
            // 
            this.tbxUrlName.Location = new System.Drawing.Point(79, 75);
            this.tbxUrlName.Name = "tbxUrlName";
            this.tbxUrlName.Size = new System.Drawing.Size(323, 21);
            this.tbxUrlName.TabIndex = 2;
            // 
            // tbxUrl
            // 
            this.tbxUrl.Location = new System.Drawing.Point(79, 24);
            this.tbxUrl.Name = "tbxUrl";
            this.tbxUrl.Size = new System.Drawing.Size(323, 21);
            this.tbxUrl.TabIndex = 1;
            this.tbxUrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxUrl_KeyPress);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(21, 178);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(52, 14);
            this.labelControl4.TabIndex = 18;
            this.labelControl4.Text = "所在地区:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(21, 128);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(52, 14);
            this.labelControl3.TabIndex = 17;
            this.labelControl3.Text = "网站类型:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(21, 78);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(52, 14);
            this.labelControl2.TabIndex = 16;
            this.labelControl2.Text = "网站名称:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(21, 27);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(52, 14);
            this.labelControl1.TabIndex = 15;
            this.labelControl1.Text = "我的网址:";
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(221, 217);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 8;
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // pcStep2
            // 
            this.pcStep2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pcStep2.Controls.Add(this.btn_jump);
            this.pcStep2.Controls.Add(this.lbSite);
            this.pcStep2.Controls.Add(this.sbDone);
            this.pcStep2.Controls.Add(this.labelControl5);
            this.pcStep2.Controls.Add(this.sbPrev);
            this.pcStep2.Controls.Add(this.labelControl6);
            this.pcStep2.Controls.Add(this.linkLabel4);
            this.pcStep2.Location = new System.Drawing.Point(467, 13);
            this.pcStep2.Name = "pcStep2";
            this.pcStep2.Size = new System.Drawing.Size(558, 318);
            this.pcStep2.TabIndex = 17;
            // 
            // btn_jump
            // 
            this.btn_jump.Location = new System.Drawing.Point(263, 243);
            this.btn_jump.Name = "btn_jump";
            this.btn_jump.Size = new System.Drawing.Size(75, 23);
            this.btn_jump.TabIndex = 35;
            this.btn_jump.Text = "跳过验证";
            this.btn_jump.Click += new System.EventHandler(this.btn_jump_Click);
            // 
            // lbSite
            // 
            this.lbSite.Location = new System.Drawing.Point(200, 196);
            this.lbSite.Name = "lbSite";
            this.lbSite.Size = new System.Drawing.Size(98, 14);
            this.lbSite.TabIndex = 34;
            this.lbSite.Text = "www.lordero.com ";
            // 
            // sbDone
            // 
            this.sbDone.Location = new System.Drawing.Point(149, 243);
            this.sbDone.Name = "sbDone";
            this.sbDone.Size = new System.Drawing.Size(75, 23);
            this.sbDone.TabIndex = 10;
            this.sbDone.Text = "验证网站";
            this.sbDone.Click += new System.EventHandler(this.sbDone_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.AllowHtmlString = true;
            this.labelControl5.Location = new System.Drawing.Point(39, 8);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(504, 165);
            this.labelControl5.TabIndex = 29;
            this.labelControl5.Text = resources.GetString("labelControl5.Text");
            // 
            // sbPrev
            // 
            this.sbPrev.Location = new System.Drawing.Point(39, 243);
            this.sbPrev.Name = "sbPrev";
            this.sbPrev.Size = new System.Drawing.Size(75, 23);
            this.sbPrev.TabIndex = 32;
            this.sbPrev.Text = "上一步";
            this.sbPrev.Click += new System.EventHandler(this.sbPrev_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(39, 196);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(52, 14);
            this.labelControl6.TabIndex = 30;
            this.labelControl6.Text = "验证文件:";
            // 
            // linkLabel4
            // 
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.Location = new System.Drawing.Point(104, 196);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.Size = new System.Drawing.Size(79, 14);
            this.linkLabel4.TabIndex = 25;
            this.linkLabel4.TabStop = true;
            this.linkLabel4.Text = "下载验证文件";
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // ucSitesAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pcStep1);
            this.Controls.Add(this.pcStep2);
            this.Name = "ucSitesAdd";
            this.Size = new System.Drawing.Size(1059, 542);
            ((System.ComponentModel.ISupportInitialize)(this.pcStep1)).EndInit();
            this.pcStep1.ResumeLayout(false);
            this.pcStep1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luSiteType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luSmallType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luBigType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luPrivince.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxUrlName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcStep2)).EndInit();
            this.pcStep2.ResumeLayout(false);
            this.pcStep2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.TextEdit tbxUrlName;
        private System.Windows.Forms.LinkLabel linkLabel4;
        private DevExpress.XtraEditors.LabelControl lbSite;
        private DevExpress.XtraEditors.SimpleButton sbDone;
        private DevExpress.XtraEditors.SimpleButton sbPrev;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl lbMessage;
        private DevExpress.XtraEditors.LookUpEdit luPrivince;
        private DevExpress.XtraEditors.LookUpEdit luCity;
        private DevExpress.XtraEditors.LookUpEdit luBigType;
        private DevExpress.XtraEditors.LookUpEdit luSmallType;
        private DevExpress.XtraEditors.LookUpEdit luSiteType;
        private DevExpress.XtraEditors.PanelControl pcStep2;
        private DevExpress.XtraEditors.PanelControl pcStep1;
        private DevExpress.XtraEditors.TextEdit tbxUrl;
        private DevExpress.XtraEditors.SimpleButton btn_jump;
    }
}
