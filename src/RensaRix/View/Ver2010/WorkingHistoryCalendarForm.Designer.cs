namespace RensaRix.View.Ver2010
{
    partial class WorkingHistoryCalendarForm : RensaRix.View.Ver2207.SizableDefaultSizeBaseForm
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.uiLabelYm = new System.Windows.Forms.Label();
            this.uiLabelCompany = new System.Windows.Forms.Label();
            this.uiLabelWorkerNumber = new System.Windows.Forms.Label();
            this.uiLabelWorkerName = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblBoxA1 = new System.Windows.Forms.Label();
            this.lblDayA1 = new System.Windows.Forms.Label();
            this.lblDayInfoA1 = new System.Windows.Forms.Label();
            this.lblPointA11 = new System.Windows.Forms.Label();
            this.txtA11 = new System.Windows.Forms.Label();
            this.lblPointA12 = new System.Windows.Forms.Label();
            this.txtA12 = new System.Windows.Forms.Label();
            this.lblPointA13 = new System.Windows.Forms.Label();
            this.txtA13 = new System.Windows.Forms.Label();
            this.lblBoxB1 = new System.Windows.Forms.Label();
            this.lblDayB1 = new System.Windows.Forms.Label();
            this.lblDayInfoB1 = new System.Windows.Forms.Label();
            this.lblPointB11 = new System.Windows.Forms.Label();
            this.txtB11 = new System.Windows.Forms.Label();
            this.lblPointB12 = new System.Windows.Forms.Label();
            this.txtB12 = new System.Windows.Forms.Label();
            this.lblPointB13 = new System.Windows.Forms.Label();
            this.txtB13 = new System.Windows.Forms.Label();
            this.lblBoxC1 = new System.Windows.Forms.Label();
            this.lblDayC1 = new System.Windows.Forms.Label();
            this.lblDayInfoC1 = new System.Windows.Forms.Label();
            this.lblPointC11 = new System.Windows.Forms.Label();
            this.txtC11 = new System.Windows.Forms.Label();
            this.lblPointC12 = new System.Windows.Forms.Label();
            this.txtC12 = new System.Windows.Forms.Label();
            this.lblPointC13 = new System.Windows.Forms.Label();
            this.txtC13 = new System.Windows.Forms.Label();
            this.lblBoxD1 = new System.Windows.Forms.Label();
            this.lblDayD1 = new System.Windows.Forms.Label();
            this.lblDayInfoD1 = new System.Windows.Forms.Label();
            this.lblPointD11 = new System.Windows.Forms.Label();
            this.txtD11 = new System.Windows.Forms.Label();
            this.lblPointD12 = new System.Windows.Forms.Label();
            this.txtD12 = new System.Windows.Forms.Label();
            this.lblPointD13 = new System.Windows.Forms.Label();
            this.txtD13 = new System.Windows.Forms.Label();
            this.lblBoxE1 = new System.Windows.Forms.Label();
            this.lblDayE1 = new System.Windows.Forms.Label();
            this.lblDayInfoE1 = new System.Windows.Forms.Label();
            this.lblPointE11 = new System.Windows.Forms.Label();
            this.txtE11 = new System.Windows.Forms.Label();
            this.lblPointE12 = new System.Windows.Forms.Label();
            this.txtE12 = new System.Windows.Forms.Label();
            this.lblPointE13 = new System.Windows.Forms.Label();
            this.txtE13 = new System.Windows.Forms.Label();
            this.lblBoxF1 = new System.Windows.Forms.Label();
            this.lblDayF1 = new System.Windows.Forms.Label();
            this.lblDayInfoF1 = new System.Windows.Forms.Label();
            this.lblPointF11 = new System.Windows.Forms.Label();
            this.txtF11 = new System.Windows.Forms.Label();
            this.lblPointF12 = new System.Windows.Forms.Label();
            this.txtF12 = new System.Windows.Forms.Label();
            this.lblPointF13 = new System.Windows.Forms.Label();
            this.txtF13 = new System.Windows.Forms.Label();
            this.lblBoxG1 = new System.Windows.Forms.Label();
            this.lblDayG1 = new System.Windows.Forms.Label();
            this.lblDayInfoG1 = new System.Windows.Forms.Label();
            this.lblPointG11 = new System.Windows.Forms.Label();
            this.txtG11 = new System.Windows.Forms.Label();
            this.lblPointG12 = new System.Windows.Forms.Label();
            this.txtG12 = new System.Windows.Forms.Label();
            this.lblPointG13 = new System.Windows.Forms.Label();
            this.txtG13 = new System.Windows.Forms.Label();
            this.lblBoxA2 = new System.Windows.Forms.Label();
            this.lblDayA2 = new System.Windows.Forms.Label();
            this.lblDayInfoA2 = new System.Windows.Forms.Label();
            this.lblPointA21 = new System.Windows.Forms.Label();
            this.txtA21 = new System.Windows.Forms.Label();
            this.lblPointA22 = new System.Windows.Forms.Label();
            this.txtA22 = new System.Windows.Forms.Label();
            this.lblPointA23 = new System.Windows.Forms.Label();
            this.txtA23 = new System.Windows.Forms.Label();
            this.lblBoxB2 = new System.Windows.Forms.Label();
            this.lblDayB2 = new System.Windows.Forms.Label();
            this.lblDayInfoB2 = new System.Windows.Forms.Label();
            this.lblPointB21 = new System.Windows.Forms.Label();
            this.txtB21 = new System.Windows.Forms.Label();
            this.lblPointB22 = new System.Windows.Forms.Label();
            this.txtB22 = new System.Windows.Forms.Label();
            this.lblPointB23 = new System.Windows.Forms.Label();
            this.txtB23 = new System.Windows.Forms.Label();
            this.lblBoxC2 = new System.Windows.Forms.Label();
            this.lblDayC2 = new System.Windows.Forms.Label();
            this.lblDayInfoC2 = new System.Windows.Forms.Label();
            this.lblPointC21 = new System.Windows.Forms.Label();
            this.txtC21 = new System.Windows.Forms.Label();
            this.lblPointC22 = new System.Windows.Forms.Label();
            this.txtC22 = new System.Windows.Forms.Label();
            this.lblPointC23 = new System.Windows.Forms.Label();
            this.txtC23 = new System.Windows.Forms.Label();
            this.lblBoxD2 = new System.Windows.Forms.Label();
            this.lblDayD2 = new System.Windows.Forms.Label();
            this.lblDayInfoD2 = new System.Windows.Forms.Label();
            this.lblPointD21 = new System.Windows.Forms.Label();
            this.txtD21 = new System.Windows.Forms.Label();
            this.lblPointD22 = new System.Windows.Forms.Label();
            this.txtD22 = new System.Windows.Forms.Label();
            this.lblPointD23 = new System.Windows.Forms.Label();
            this.txtD23 = new System.Windows.Forms.Label();
            this.lblBoxE2 = new System.Windows.Forms.Label();
            this.lblDayE2 = new System.Windows.Forms.Label();
            this.lblDayInfoE2 = new System.Windows.Forms.Label();
            this.lblPointE21 = new System.Windows.Forms.Label();
            this.txtE21 = new System.Windows.Forms.Label();
            this.lblPointE22 = new System.Windows.Forms.Label();
            this.txtE22 = new System.Windows.Forms.Label();
            this.lblPointE23 = new System.Windows.Forms.Label();
            this.txtE23 = new System.Windows.Forms.Label();
            this.lblBoxF2 = new System.Windows.Forms.Label();
            this.lblDayF2 = new System.Windows.Forms.Label();
            this.lblDayInfoF2 = new System.Windows.Forms.Label();
            this.lblPointF21 = new System.Windows.Forms.Label();
            this.txtF21 = new System.Windows.Forms.Label();
            this.lblPointF22 = new System.Windows.Forms.Label();
            this.txtF22 = new System.Windows.Forms.Label();
            this.lblPointF23 = new System.Windows.Forms.Label();
            this.txtF23 = new System.Windows.Forms.Label();
            this.lblBoxG2 = new System.Windows.Forms.Label();
            this.lblDayG2 = new System.Windows.Forms.Label();
            this.lblDayInfoG2 = new System.Windows.Forms.Label();
            this.lblPointG21 = new System.Windows.Forms.Label();
            this.txtG21 = new System.Windows.Forms.Label();
            this.lblPointG22 = new System.Windows.Forms.Label();
            this.txtG22 = new System.Windows.Forms.Label();
            this.lblPointG23 = new System.Windows.Forms.Label();
            this.txtG23 = new System.Windows.Forms.Label();
            this.lblBoxA3 = new System.Windows.Forms.Label();
            this.lblDayA3 = new System.Windows.Forms.Label();
            this.lblDayInfoA3 = new System.Windows.Forms.Label();
            this.lblPointA31 = new System.Windows.Forms.Label();
            this.txtA31 = new System.Windows.Forms.Label();
            this.lblPointA32 = new System.Windows.Forms.Label();
            this.txtA32 = new System.Windows.Forms.Label();
            this.lblPointA33 = new System.Windows.Forms.Label();
            this.txtA33 = new System.Windows.Forms.Label();
            this.lblBoxB3 = new System.Windows.Forms.Label();
            this.lblDayB3 = new System.Windows.Forms.Label();
            this.lblDayInfoB3 = new System.Windows.Forms.Label();
            this.lblPointB31 = new System.Windows.Forms.Label();
            this.txtB31 = new System.Windows.Forms.Label();
            this.lblPointB32 = new System.Windows.Forms.Label();
            this.txtB32 = new System.Windows.Forms.Label();
            this.lblPointB33 = new System.Windows.Forms.Label();
            this.txtB33 = new System.Windows.Forms.Label();
            this.lblBoxC3 = new System.Windows.Forms.Label();
            this.lblDayC3 = new System.Windows.Forms.Label();
            this.lblDayInfoC3 = new System.Windows.Forms.Label();
            this.lblPointC31 = new System.Windows.Forms.Label();
            this.txtC31 = new System.Windows.Forms.Label();
            this.lblPointC32 = new System.Windows.Forms.Label();
            this.txtC32 = new System.Windows.Forms.Label();
            this.lblPointC33 = new System.Windows.Forms.Label();
            this.txtC33 = new System.Windows.Forms.Label();
            this.lblBoxD3 = new System.Windows.Forms.Label();
            this.lblDayD3 = new System.Windows.Forms.Label();
            this.lblDayInfoD3 = new System.Windows.Forms.Label();
            this.lblPointD31 = new System.Windows.Forms.Label();
            this.txtD31 = new System.Windows.Forms.Label();
            this.lblPointD32 = new System.Windows.Forms.Label();
            this.txtD32 = new System.Windows.Forms.Label();
            this.lblPointD33 = new System.Windows.Forms.Label();
            this.txtD33 = new System.Windows.Forms.Label();
            this.lblBoxE3 = new System.Windows.Forms.Label();
            this.lblDayE3 = new System.Windows.Forms.Label();
            this.lblDayInfoE3 = new System.Windows.Forms.Label();
            this.lblPointE31 = new System.Windows.Forms.Label();
            this.txtE31 = new System.Windows.Forms.Label();
            this.lblPointE32 = new System.Windows.Forms.Label();
            this.txtE32 = new System.Windows.Forms.Label();
            this.lblPointE33 = new System.Windows.Forms.Label();
            this.txtE33 = new System.Windows.Forms.Label();
            this.lblBoxF3 = new System.Windows.Forms.Label();
            this.lblDayF3 = new System.Windows.Forms.Label();
            this.lblDayInfoF3 = new System.Windows.Forms.Label();
            this.lblPointF31 = new System.Windows.Forms.Label();
            this.txtF31 = new System.Windows.Forms.Label();
            this.lblPointF32 = new System.Windows.Forms.Label();
            this.txtF32 = new System.Windows.Forms.Label();
            this.lblPointF33 = new System.Windows.Forms.Label();
            this.txtF33 = new System.Windows.Forms.Label();
            this.lblBoxG3 = new System.Windows.Forms.Label();
            this.lblDayG3 = new System.Windows.Forms.Label();
            this.lblDayInfoG3 = new System.Windows.Forms.Label();
            this.lblPointG31 = new System.Windows.Forms.Label();
            this.txtG31 = new System.Windows.Forms.Label();
            this.lblPointG32 = new System.Windows.Forms.Label();
            this.txtG32 = new System.Windows.Forms.Label();
            this.lblPointG33 = new System.Windows.Forms.Label();
            this.txtG33 = new System.Windows.Forms.Label();
            this.lblBoxA4 = new System.Windows.Forms.Label();
            this.lblDayA4 = new System.Windows.Forms.Label();
            this.lblDayInfoA4 = new System.Windows.Forms.Label();
            this.lblPointA41 = new System.Windows.Forms.Label();
            this.txtA41 = new System.Windows.Forms.Label();
            this.lblPointA42 = new System.Windows.Forms.Label();
            this.txtA42 = new System.Windows.Forms.Label();
            this.lblPointA43 = new System.Windows.Forms.Label();
            this.txtA43 = new System.Windows.Forms.Label();
            this.lblBoxB4 = new System.Windows.Forms.Label();
            this.lblDayB4 = new System.Windows.Forms.Label();
            this.lblDayInfoB4 = new System.Windows.Forms.Label();
            this.lblPointB41 = new System.Windows.Forms.Label();
            this.txtB41 = new System.Windows.Forms.Label();
            this.lblPointB42 = new System.Windows.Forms.Label();
            this.txtB42 = new System.Windows.Forms.Label();
            this.lblPointB43 = new System.Windows.Forms.Label();
            this.txtB43 = new System.Windows.Forms.Label();
            this.lblBoxC4 = new System.Windows.Forms.Label();
            this.lblDayC4 = new System.Windows.Forms.Label();
            this.lblDayInfoC4 = new System.Windows.Forms.Label();
            this.lblPointC41 = new System.Windows.Forms.Label();
            this.txtC41 = new System.Windows.Forms.Label();
            this.lblPointC42 = new System.Windows.Forms.Label();
            this.txtC42 = new System.Windows.Forms.Label();
            this.lblPointC43 = new System.Windows.Forms.Label();
            this.txtC43 = new System.Windows.Forms.Label();
            this.lblBoxD4 = new System.Windows.Forms.Label();
            this.lblDayD4 = new System.Windows.Forms.Label();
            this.lblDayInfoD4 = new System.Windows.Forms.Label();
            this.lblPointD41 = new System.Windows.Forms.Label();
            this.txtD41 = new System.Windows.Forms.Label();
            this.lblPointD42 = new System.Windows.Forms.Label();
            this.txtD42 = new System.Windows.Forms.Label();
            this.lblPointD43 = new System.Windows.Forms.Label();
            this.txtD43 = new System.Windows.Forms.Label();
            this.lblBoxE4 = new System.Windows.Forms.Label();
            this.lblDayE4 = new System.Windows.Forms.Label();
            this.lblDayInfoE4 = new System.Windows.Forms.Label();
            this.lblPointE41 = new System.Windows.Forms.Label();
            this.txtE41 = new System.Windows.Forms.Label();
            this.lblPointE42 = new System.Windows.Forms.Label();
            this.txtE42 = new System.Windows.Forms.Label();
            this.lblPointE43 = new System.Windows.Forms.Label();
            this.txtE43 = new System.Windows.Forms.Label();
            this.lblBoxF4 = new System.Windows.Forms.Label();
            this.lblDayF4 = new System.Windows.Forms.Label();
            this.lblDayInfoF4 = new System.Windows.Forms.Label();
            this.lblPointF41 = new System.Windows.Forms.Label();
            this.txtF41 = new System.Windows.Forms.Label();
            this.lblPointF42 = new System.Windows.Forms.Label();
            this.txtF42 = new System.Windows.Forms.Label();
            this.lblPointF43 = new System.Windows.Forms.Label();
            this.txtF43 = new System.Windows.Forms.Label();
            this.lblBoxG4 = new System.Windows.Forms.Label();
            this.lblDayG4 = new System.Windows.Forms.Label();
            this.lblDayInfoG4 = new System.Windows.Forms.Label();
            this.lblPointG41 = new System.Windows.Forms.Label();
            this.txtG41 = new System.Windows.Forms.Label();
            this.lblPointG42 = new System.Windows.Forms.Label();
            this.txtG42 = new System.Windows.Forms.Label();
            this.lblPointG43 = new System.Windows.Forms.Label();
            this.txtG43 = new System.Windows.Forms.Label();
            this.lblBoxA5 = new System.Windows.Forms.Label();
            this.lblDayA5 = new System.Windows.Forms.Label();
            this.lblDayInfoA5 = new System.Windows.Forms.Label();
            this.lblPointA51 = new System.Windows.Forms.Label();
            this.txtA51 = new System.Windows.Forms.Label();
            this.lblPointA52 = new System.Windows.Forms.Label();
            this.txtA52 = new System.Windows.Forms.Label();
            this.lblPointA53 = new System.Windows.Forms.Label();
            this.txtA53 = new System.Windows.Forms.Label();
            this.lblBoxB5 = new System.Windows.Forms.Label();
            this.lblDayB5 = new System.Windows.Forms.Label();
            this.lblDayInfoB5 = new System.Windows.Forms.Label();
            this.lblPointB51 = new System.Windows.Forms.Label();
            this.txtB51 = new System.Windows.Forms.Label();
            this.lblPointB52 = new System.Windows.Forms.Label();
            this.txtB52 = new System.Windows.Forms.Label();
            this.lblPointB53 = new System.Windows.Forms.Label();
            this.txtB53 = new System.Windows.Forms.Label();
            this.lblBoxC5 = new System.Windows.Forms.Label();
            this.lblDayC5 = new System.Windows.Forms.Label();
            this.lblDayInfoC5 = new System.Windows.Forms.Label();
            this.lblPointC51 = new System.Windows.Forms.Label();
            this.txtC51 = new System.Windows.Forms.Label();
            this.lblPointC52 = new System.Windows.Forms.Label();
            this.txtC52 = new System.Windows.Forms.Label();
            this.lblPointC53 = new System.Windows.Forms.Label();
            this.txtC53 = new System.Windows.Forms.Label();
            this.lblBoxD5 = new System.Windows.Forms.Label();
            this.lblDayD5 = new System.Windows.Forms.Label();
            this.lblDayInfoD5 = new System.Windows.Forms.Label();
            this.lblPointD51 = new System.Windows.Forms.Label();
            this.txtD51 = new System.Windows.Forms.Label();
            this.lblPointD52 = new System.Windows.Forms.Label();
            this.txtD52 = new System.Windows.Forms.Label();
            this.lblPointD53 = new System.Windows.Forms.Label();
            this.txtD53 = new System.Windows.Forms.Label();
            this.lblBoxE5 = new System.Windows.Forms.Label();
            this.lblDayE5 = new System.Windows.Forms.Label();
            this.lblDayInfoE5 = new System.Windows.Forms.Label();
            this.lblPointE51 = new System.Windows.Forms.Label();
            this.txtE51 = new System.Windows.Forms.Label();
            this.lblPointE52 = new System.Windows.Forms.Label();
            this.txtE52 = new System.Windows.Forms.Label();
            this.lblPointE53 = new System.Windows.Forms.Label();
            this.txtE53 = new System.Windows.Forms.Label();
            this.lblBoxF5 = new System.Windows.Forms.Label();
            this.lblDayF5 = new System.Windows.Forms.Label();
            this.lblDayInfoF5 = new System.Windows.Forms.Label();
            this.lblPointF51 = new System.Windows.Forms.Label();
            this.txtF51 = new System.Windows.Forms.Label();
            this.lblPointF52 = new System.Windows.Forms.Label();
            this.txtF52 = new System.Windows.Forms.Label();
            this.lblPointF53 = new System.Windows.Forms.Label();
            this.txtF53 = new System.Windows.Forms.Label();
            this.lblBoxG5 = new System.Windows.Forms.Label();
            this.lblDayG5 = new System.Windows.Forms.Label();
            this.lblDayInfoG5 = new System.Windows.Forms.Label();
            this.lblPointG51 = new System.Windows.Forms.Label();
            this.txtG51 = new System.Windows.Forms.Label();
            this.lblPointG52 = new System.Windows.Forms.Label();
            this.txtG52 = new System.Windows.Forms.Label();
            this.lblPointG53 = new System.Windows.Forms.Label();
            this.txtG53 = new System.Windows.Forms.Label();
            this.lblBoxA6 = new System.Windows.Forms.Label();
            this.lblDayA6 = new System.Windows.Forms.Label();
            this.lblDayInfoA6 = new System.Windows.Forms.Label();
            this.lblPointA61 = new System.Windows.Forms.Label();
            this.txtA61 = new System.Windows.Forms.Label();
            this.lblPointA62 = new System.Windows.Forms.Label();
            this.txtA62 = new System.Windows.Forms.Label();
            this.lblPointA63 = new System.Windows.Forms.Label();
            this.txtA63 = new System.Windows.Forms.Label();
            this.lblBoxB6 = new System.Windows.Forms.Label();
            this.lblDayB6 = new System.Windows.Forms.Label();
            this.lblDayInfoB6 = new System.Windows.Forms.Label();
            this.lblPointB61 = new System.Windows.Forms.Label();
            this.txtB61 = new System.Windows.Forms.Label();
            this.lblPointB62 = new System.Windows.Forms.Label();
            this.txtB62 = new System.Windows.Forms.Label();
            this.lblPointB63 = new System.Windows.Forms.Label();
            this.txtB63 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uiLabelYm
            // 
            this.uiLabelYm.AutoSize = false;
            this.uiLabelYm.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelYm.Location = new System.Drawing.Point(15, 15);
            this.uiLabelYm.Name = "uiLabelYm";
            this.uiLabelYm.Size = new System.Drawing.Size(150, 24);
            this.uiLabelYm.TabIndex = 0;
            // 
            // uiLabelCompany
            // 
            this.uiLabelCompany.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCompany.AutoSize = false;
            this.uiLabelCompany.Location = new System.Drawing.Point(180, 15);
            this.uiLabelCompany.Name = "uiLabelCompany";
            this.uiLabelCompany.Size = new System.Drawing.Size(700, 20);
            this.uiLabelCompany.TabIndex = 1;
            // 
            // uiLabelWorkerNumber
            // 
            this.uiLabelWorkerNumber.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelWorkerNumber.AutoSize = false;
            this.uiLabelWorkerNumber.Location = new System.Drawing.Point(180, 42);
            this.uiLabelWorkerNumber.Name = "uiLabelWorkerNumber";
            this.uiLabelWorkerNumber.Size = new System.Drawing.Size(200, 20);
            this.uiLabelWorkerNumber.TabIndex = 2;
            // 
            // uiLabelWorkerName
            // 
            this.uiLabelWorkerName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelWorkerName.AutoSize = false;
            this.uiLabelWorkerName.Location = new System.Drawing.Point(390, 42);
            this.uiLabelWorkerName.Name = "uiLabelWorkerName";
            this.uiLabelWorkerName.Size = new System.Drawing.Size(400, 20);
            this.uiLabelWorkerName.TabIndex = 3;
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Location = new System.Drawing.Point(935, 15);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 30);
            this.uiButtonClose.TabIndex = 4;
            this.uiButtonClose.Text = "閉じる";
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.AutoSize = false;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(15, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 24);
            this.label1.TabIndex = 5;
            this.label1.Text = "日";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.AutoSize = false;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(165, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 24);
            this.label2.TabIndex = 6;
            this.label2.Text = "月";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.AutoSize = false;
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(315, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 24);
            this.label3.TabIndex = 7;
            this.label3.Text = "火";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.AutoSize = false;
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Location = new System.Drawing.Point(465, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(150, 24);
            this.label4.TabIndex = 8;
            this.label4.Text = "水";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.AutoSize = false;
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.Location = new System.Drawing.Point(615, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(150, 24);
            this.label5.TabIndex = 9;
            this.label5.Text = "木";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.AutoSize = false;
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.Location = new System.Drawing.Point(765, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(150, 24);
            this.label6.TabIndex = 10;
            this.label6.Text = "金";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.AutoSize = false;
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.ForeColor = System.Drawing.Color.Blue;
            this.label7.Location = new System.Drawing.Point(915, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(150, 24);
            this.label7.TabIndex = 11;
            this.label7.Text = "土";
            // 
            // 日付リージョン（週ごとに日～土の7列）
            // 
            this.LayoutDayBox(0, this.lblBoxA1, this.lblDayA1, this.lblDayInfoA1, this.lblPointA11, this.txtA11, this.lblPointA12, this.txtA12, this.lblPointA13, this.txtA13);
            this.LayoutDayBox(1, this.lblBoxB1, this.lblDayB1, this.lblDayInfoB1, this.lblPointB11, this.txtB11, this.lblPointB12, this.txtB12, this.lblPointB13, this.txtB13);
            this.LayoutDayBox(2, this.lblBoxC1, this.lblDayC1, this.lblDayInfoC1, this.lblPointC11, this.txtC11, this.lblPointC12, this.txtC12, this.lblPointC13, this.txtC13);
            this.LayoutDayBox(3, this.lblBoxD1, this.lblDayD1, this.lblDayInfoD1, this.lblPointD11, this.txtD11, this.lblPointD12, this.txtD12, this.lblPointD13, this.txtD13);
            this.LayoutDayBox(4, this.lblBoxE1, this.lblDayE1, this.lblDayInfoE1, this.lblPointE11, this.txtE11, this.lblPointE12, this.txtE12, this.lblPointE13, this.txtE13);
            this.LayoutDayBox(5, this.lblBoxF1, this.lblDayF1, this.lblDayInfoF1, this.lblPointF11, this.txtF11, this.lblPointF12, this.txtF12, this.lblPointF13, this.txtF13);
            this.LayoutDayBox(6, this.lblBoxG1, this.lblDayG1, this.lblDayInfoG1, this.lblPointG11, this.txtG11, this.lblPointG12, this.txtG12, this.lblPointG13, this.txtG13);
            this.LayoutDayBox(7, this.lblBoxA2, this.lblDayA2, this.lblDayInfoA2, this.lblPointA21, this.txtA21, this.lblPointA22, this.txtA22, this.lblPointA23, this.txtA23);
            this.LayoutDayBox(8, this.lblBoxB2, this.lblDayB2, this.lblDayInfoB2, this.lblPointB21, this.txtB21, this.lblPointB22, this.txtB22, this.lblPointB23, this.txtB23);
            this.LayoutDayBox(9, this.lblBoxC2, this.lblDayC2, this.lblDayInfoC2, this.lblPointC21, this.txtC21, this.lblPointC22, this.txtC22, this.lblPointC23, this.txtC23);
            this.LayoutDayBox(10, this.lblBoxD2, this.lblDayD2, this.lblDayInfoD2, this.lblPointD21, this.txtD21, this.lblPointD22, this.txtD22, this.lblPointD23, this.txtD23);
            this.LayoutDayBox(11, this.lblBoxE2, this.lblDayE2, this.lblDayInfoE2, this.lblPointE21, this.txtE21, this.lblPointE22, this.txtE22, this.lblPointE23, this.txtE23);
            this.LayoutDayBox(12, this.lblBoxF2, this.lblDayF2, this.lblDayInfoF2, this.lblPointF21, this.txtF21, this.lblPointF22, this.txtF22, this.lblPointF23, this.txtF23);
            this.LayoutDayBox(13, this.lblBoxG2, this.lblDayG2, this.lblDayInfoG2, this.lblPointG21, this.txtG21, this.lblPointG22, this.txtG22, this.lblPointG23, this.txtG23);
            this.LayoutDayBox(14, this.lblBoxA3, this.lblDayA3, this.lblDayInfoA3, this.lblPointA31, this.txtA31, this.lblPointA32, this.txtA32, this.lblPointA33, this.txtA33);
            this.LayoutDayBox(15, this.lblBoxB3, this.lblDayB3, this.lblDayInfoB3, this.lblPointB31, this.txtB31, this.lblPointB32, this.txtB32, this.lblPointB33, this.txtB33);
            this.LayoutDayBox(16, this.lblBoxC3, this.lblDayC3, this.lblDayInfoC3, this.lblPointC31, this.txtC31, this.lblPointC32, this.txtC32, this.lblPointC33, this.txtC33);
            this.LayoutDayBox(17, this.lblBoxD3, this.lblDayD3, this.lblDayInfoD3, this.lblPointD31, this.txtD31, this.lblPointD32, this.txtD32, this.lblPointD33, this.txtD33);
            this.LayoutDayBox(18, this.lblBoxE3, this.lblDayE3, this.lblDayInfoE3, this.lblPointE31, this.txtE31, this.lblPointE32, this.txtE32, this.lblPointE33, this.txtE33);
            this.LayoutDayBox(19, this.lblBoxF3, this.lblDayF3, this.lblDayInfoF3, this.lblPointF31, this.txtF31, this.lblPointF32, this.txtF32, this.lblPointF33, this.txtF33);
            this.LayoutDayBox(20, this.lblBoxG3, this.lblDayG3, this.lblDayInfoG3, this.lblPointG31, this.txtG31, this.lblPointG32, this.txtG32, this.lblPointG33, this.txtG33);
            this.LayoutDayBox(21, this.lblBoxA4, this.lblDayA4, this.lblDayInfoA4, this.lblPointA41, this.txtA41, this.lblPointA42, this.txtA42, this.lblPointA43, this.txtA43);
            this.LayoutDayBox(22, this.lblBoxB4, this.lblDayB4, this.lblDayInfoB4, this.lblPointB41, this.txtB41, this.lblPointB42, this.txtB42, this.lblPointB43, this.txtB43);
            this.LayoutDayBox(23, this.lblBoxC4, this.lblDayC4, this.lblDayInfoC4, this.lblPointC41, this.txtC41, this.lblPointC42, this.txtC42, this.lblPointC43, this.txtC43);
            this.LayoutDayBox(24, this.lblBoxD4, this.lblDayD4, this.lblDayInfoD4, this.lblPointD41, this.txtD41, this.lblPointD42, this.txtD42, this.lblPointD43, this.txtD43);
            this.LayoutDayBox(25, this.lblBoxE4, this.lblDayE4, this.lblDayInfoE4, this.lblPointE41, this.txtE41, this.lblPointE42, this.txtE42, this.lblPointE43, this.txtE43);
            this.LayoutDayBox(26, this.lblBoxF4, this.lblDayF4, this.lblDayInfoF4, this.lblPointF41, this.txtF41, this.lblPointF42, this.txtF42, this.lblPointF43, this.txtF43);
            this.LayoutDayBox(27, this.lblBoxG4, this.lblDayG4, this.lblDayInfoG4, this.lblPointG41, this.txtG41, this.lblPointG42, this.txtG42, this.lblPointG43, this.txtG43);
            this.LayoutDayBox(28, this.lblBoxA5, this.lblDayA5, this.lblDayInfoA5, this.lblPointA51, this.txtA51, this.lblPointA52, this.txtA52, this.lblPointA53, this.txtA53);
            this.LayoutDayBox(29, this.lblBoxB5, this.lblDayB5, this.lblDayInfoB5, this.lblPointB51, this.txtB51, this.lblPointB52, this.txtB52, this.lblPointB53, this.txtB53);
            this.LayoutDayBox(30, this.lblBoxC5, this.lblDayC5, this.lblDayInfoC5, this.lblPointC51, this.txtC51, this.lblPointC52, this.txtC52, this.lblPointC53, this.txtC53);
            this.LayoutDayBox(31, this.lblBoxD5, this.lblDayD5, this.lblDayInfoD5, this.lblPointD51, this.txtD51, this.lblPointD52, this.txtD52, this.lblPointD53, this.txtD53);
            this.LayoutDayBox(32, this.lblBoxE5, this.lblDayE5, this.lblDayInfoE5, this.lblPointE51, this.txtE51, this.lblPointE52, this.txtE52, this.lblPointE53, this.txtE53);
            this.LayoutDayBox(33, this.lblBoxF5, this.lblDayF5, this.lblDayInfoF5, this.lblPointF51, this.txtF51, this.lblPointF52, this.txtF52, this.lblPointF53, this.txtF53);
            this.LayoutDayBox(34, this.lblBoxG5, this.lblDayG5, this.lblDayInfoG5, this.lblPointG51, this.txtG51, this.lblPointG52, this.txtG52, this.lblPointG53, this.txtG53);
            this.LayoutDayBox(35, this.lblBoxA6, this.lblDayA6, this.lblDayInfoA6, this.lblPointA61, this.txtA61, this.lblPointA62, this.txtA62, this.lblPointA63, this.txtA63);
            this.LayoutDayBox(36, this.lblBoxB6, this.lblDayB6, this.lblDayInfoB6, this.lblPointB61, this.txtB61, this.lblPointB62, this.txtB62, this.lblPointB63, this.txtB63);
            // 
            // WorkingHistoryCalendarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1080, 665);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelWorkerName);
            this.Controls.Add(this.uiLabelWorkerNumber);
            this.Controls.Add(this.uiLabelCompany);
            this.Controls.Add(this.uiLabelYm);
            this.Name = "WorkingHistoryCalendarForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "就労カレンダー";
            this.Load += new System.EventHandler(this.WorkingHistoryCalendarForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// 日付リージョン1つ分のラベルを、リスト上の位置（7列×6週）に配置します。
        /// 背景ラベルは他のラベルの後ろに置きます。
        /// </summary>
        private void LayoutDayBox(int index, System.Windows.Forms.Label bg, System.Windows.Forms.Label day, System.Windows.Forms.Label over3,
                                  params System.Windows.Forms.Label[] pointAndName)
        {
            int x = 15 + (index % 7) * 150;
            int y = 110 + (index / 7) * 90;
            var small = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            bg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            bg.SetBounds(x, y, 150, 90);
            day.Cursor = System.Windows.Forms.Cursors.Hand;
            day.SetBounds(x + 2, y + 2, 40, 18);
            over3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            over3.SetBounds(x + 90, y + 2, 57, 18);
            for (int i = 0; i < pointAndName.Length; i += 2)
            {
                pointAndName[i].Font = pointAndName[i + 1].Font = small;
                pointAndName[i].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                pointAndName[i].SetBounds(x + 2, y + 23 + (i / 2) * 21, 25, 18);
                pointAndName[i + 1].SetBounds(x + 28, y + 23 + (i / 2) * 21, 119, 18);
            }
            var all = new System.Collections.Generic.List<System.Windows.Forms.Label> { day, over3 };
            all.AddRange(pointAndName);
            all.Add(bg);
            foreach (var lbl in all)
            {
                lbl.AutoSize = false;
                this.Controls.Add(lbl);
            }
        }
    }
}
