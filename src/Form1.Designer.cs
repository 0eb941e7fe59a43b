namespace CameraControl
{
    partial class Form1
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.Tilt = new System.Windows.Forms.TrackBar();
            this.Pan = new System.Windows.Forms.TrackBar();
            this.Slide = new System.Windows.Forms.TrackBar();
            this.Rotate = new System.Windows.Forms.TrackBar();
            this.Camera = new System.Windows.Forms.PictureBox();
            this.EnableCamera = new System.Windows.Forms.Button();
            this.Cameras = new System.Windows.Forms.ComboBox();
            this.DeleteSelected = new System.Windows.Forms.Button();
            this.RunSequence = new System.Windows.Forms.Button();
            this.LoadSequence = new System.Windows.Forms.Button();
            this.SaveSequence = new System.Windows.Forms.Button();
            this.AddKeyFrame = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SlideChannel = new System.Windows.Forms.ComboBox();
            this.PanChannel = new System.Windows.Forms.ComboBox();
            this.TiltChannel = new System.Windows.Forms.ComboBox();
            this.RotateChannel = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.Home = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.SlideSpeed = new System.Windows.Forms.NumericUpDown();
            this.SlideDeccel = new System.Windows.Forms.NumericUpDown();
            this.SlideAccel = new System.Windows.Forms.NumericUpDown();
            this.PanAccel = new System.Windows.Forms.NumericUpDown();
            this.PanDeccel = new System.Windows.Forms.NumericUpDown();
            this.PanSpeed = new System.Windows.Forms.NumericUpDown();
            this.TiltAccel = new System.Windows.Forms.NumericUpDown();
            this.TiltDeccel = new System.Windows.Forms.NumericUpDown();
            this.TiltSpeed = new System.Windows.Forms.NumericUpDown();
            this.RotateAccel = new System.Windows.Forms.NumericUpDown();
            this.RotateDeccel = new System.Windows.Forms.NumericUpDown();
            this.RotateSpeed = new System.Windows.Forms.NumericUpDown();
            this.actions = new System.Windows.Forms.ListBox();
            this.saveFile = new System.Windows.Forms.SaveFileDialog();
            this.openFile = new System.Windows.Forms.OpenFileDialog();
            this.Clear = new System.Windows.Forms.Button();
            this.Record = new System.Windows.Forms.Button();
            this.saveVideo = new System.Windows.Forms.SaveFileDialog();
            this.UpdateBtn = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.SlidePos = new System.Windows.Forms.TextBox();
            this.RotatePos = new System.Windows.Forms.TextBox();
            this.TiltPos = new System.Windows.Forms.TextBox();
            this.PanPos = new System.Windows.Forms.TextBox();
            this.syncmoves = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.Tilt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Slide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rotate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Camera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SlideSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SlideDeccel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SlideAccel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanAccel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanDeccel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TiltAccel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TiltDeccel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TiltSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RotateAccel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RotateDeccel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RotateSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // Tilt
            // 
            this.Tilt.AutoSize = false;
            this.Tilt.LargeChange = 100;
            this.Tilt.Location = new System.Drawing.Point(320, 479);
            this.Tilt.Name = "Tilt";
            this.Tilt.Size = new System.Drawing.Size(101, 20);
            this.Tilt.SmallChange = 10;
            this.Tilt.TabIndex = 0;
            this.Tilt.TickFrequency = 25;
            this.Tilt.Scroll += new System.EventHandler(this.Tilt_Scroll);
            this.Tilt.ValueChanged += new System.EventHandler(this.Tilt_ValueChanged);
            // 
            // Pan
            // 
            this.Pan.AutoSize = false;
            this.Pan.LargeChange = 100;
            this.Pan.Location = new System.Drawing.Point(320, 453);
            this.Pan.Name = "Pan";
            this.Pan.Size = new System.Drawing.Size(101, 20);
            this.Pan.SmallChange = 10;
            this.Pan.TabIndex = 1;
            this.Pan.TickFrequency = 25;
            this.Pan.Scroll += new System.EventHandler(this.Pan_Scroll);
            this.Pan.ValueChanged += new System.EventHandler(this.Pan_ValueChanged);
            // 
            // Slide
            // 
            this.Slide.AutoSize = false;
            this.Slide.LargeChange = 100;
            this.Slide.Location = new System.Drawing.Point(320, 428);
            this.Slide.Name = "Slide";
            this.Slide.Size = new System.Drawing.Size(101, 20);
            this.Slide.SmallChange = 10;
            this.Slide.TabIndex = 2;
            this.Slide.TickFrequency = 25;
            this.Slide.Scroll += new System.EventHandler(this.Slide_Scroll);
            this.Slide.ValueChanged += new System.EventHandler(this.Slide_ValueChanged);
            // 
            // Rotate
            // 
            this.Rotate.AutoSize = false;
            this.Rotate.LargeChange = 100;
            this.Rotate.Location = new System.Drawing.Point(320, 505);
            this.Rotate.Name = "Rotate";
            this.Rotate.Size = new System.Drawing.Size(101, 20);
            this.Rotate.SmallChange = 10;
            this.Rotate.TabIndex = 3;
            this.Rotate.TickFrequency = 25;
            this.Rotate.Scroll += new System.EventHandler(this.Rotate_Scroll);
            this.Rotate.ValueChanged += new System.EventHandler(this.Rotate_ValueChanged);
            // 
            // Camera
            // 
            this.Camera.BackColor = System.Drawing.SystemColors.Window;
            this.Camera.Location = new System.Drawing.Point(270, 12);
            this.Camera.Name = "Camera";
            this.Camera.Size = new System.Drawing.Size(527, 394);
            this.Camera.TabIndex = 5;
            this.Camera.TabStop = false;
            // 
            // EnableCamera
            // 
            this.EnableCamera.Location = new System.Drawing.Point(12, 455);
            this.EnableCamera.Name = "EnableCamera";
            this.EnableCamera.Size = new System.Drawing.Size(75, 23);
            this.EnableCamera.TabIndex = 6;
            this.EnableCamera.Text = "Enable";
            this.EnableCamera.UseVisualStyleBackColor = true;
            this.EnableCamera.Click += new System.EventHandler(this.EnableCamera_Click);
            // 
            // Cameras
            // 
            this.Cameras.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cameras.FormattingEnabled = true;
            this.Cameras.Location = new System.Drawing.Point(12, 428);
            this.Cameras.Name = "Cameras";
            this.Cameras.Size = new System.Drawing.Size(75, 21);
            this.Cameras.TabIndex = 7;
            this.Cameras.SelectedIndexChanged += new System.EventHandler(this.Cameras_SelectedIndexChanged);
            // 
            // DeleteSelected
            // 
            this.DeleteSelected.Enabled = false;
            this.DeleteSelected.Location = new System.Drawing.Point(100, 471);
            this.DeleteSelected.Name = "DeleteSelected";
            this.DeleteSelected.Size = new System.Drawing.Size(75, 23);
            this.DeleteSelected.TabIndex = 8;
            this.DeleteSelected.Text = "Delete";
            this.DeleteSelected.UseVisualStyleBackColor = true;
            this.DeleteSelected.Click += new System.EventHandler(this.DeleteSelected_Click);
            // 
            // RunSequence
            // 
            this.RunSequence.Location = new System.Drawing.Point(12, 484);
            this.RunSequence.Name = "RunSequence";
            this.RunSequence.Size = new System.Drawing.Size(75, 23);
            this.RunSequence.TabIndex = 9;
            this.RunSequence.Text = "Run";
            this.RunSequence.UseVisualStyleBackColor = true;
            this.RunSequence.Click += new System.EventHandler(this.RunSequence_Click);
            // 
            // LoadSequence
            // 
            this.LoadSequence.Location = new System.Drawing.Point(189, 412);
            this.LoadSequence.Name = "LoadSequence";
            this.LoadSequence.Size = new System.Drawing.Size(75, 23);
            this.LoadSequence.TabIndex = 10;
            this.LoadSequence.Text = "Load";
            this.LoadSequence.UseVisualStyleBackColor = true;
            this.LoadSequence.Click += new System.EventHandler(this.LoadSequence_Click);
            // 
            // SaveSequence
            // 
            this.SaveSequence.Location = new System.Drawing.Point(189, 441);
            this.SaveSequence.Name = "SaveSequence";
            this.SaveSequence.Size = new System.Drawing.Size(75, 23);
            this.SaveSequence.TabIndex = 11;
            this.SaveSequence.Text = "Save";
            this.SaveSequence.UseVisualStyleBackColor = true;
            this.SaveSequence.Click += new System.EventHandler(this.SaveSequence_Click);
            // 
            // AddKeyFrame
            // 
            this.AddKeyFrame.Location = new System.Drawing.Point(100, 411);
            this.AddKeyFrame.Name = "AddKeyFrame";
            this.AddKeyFrame.Size = new System.Drawing.Size(75, 24);
            this.AddKeyFrame.TabIndex = 12;
            this.AddKeyFrame.Text = "Add";
            this.AddKeyFrame.UseVisualStyleBackColor = true;
            this.AddKeyFrame.Click += new System.EventHandler(this.AddKeyFrame_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(284, 430);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Slide";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(288, 456);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Pan";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(293, 482);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Tilt";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(275, 508);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Rotate";
            // 
            // SlideChannel
            // 
            this.SlideChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SlideChannel.FormattingEnabled = true;
            this.SlideChannel.Location = new System.Drawing.Point(694, 427);
            this.SlideChannel.Name = "SlideChannel";
            this.SlideChannel.Size = new System.Drawing.Size(103, 21);
            this.SlideChannel.TabIndex = 17;
            this.SlideChannel.SelectedIndexChanged += new System.EventHandler(this.SlideChannel_SelectedIndexChanged);
            // 
            // PanChannel
            // 
            this.PanChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PanChannel.FormattingEnabled = true;
            this.PanChannel.Location = new System.Drawing.Point(694, 453);
            this.PanChannel.Name = "PanChannel";
            this.PanChannel.Size = new System.Drawing.Size(103, 21);
            this.PanChannel.TabIndex = 18;
            this.PanChannel.SelectedIndexChanged += new System.EventHandler(this.PanChannel_SelectedIndexChanged);
            // 
            // TiltChannel
            // 
            this.TiltChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TiltChannel.FormattingEnabled = true;
            this.TiltChannel.Location = new System.Drawing.Point(694, 479);
            this.TiltChannel.Name = "TiltChannel";
            this.TiltChannel.Size = new System.Drawing.Size(103, 21);
            this.TiltChannel.TabIndex = 19;
            this.TiltChannel.SelectedIndexChanged += new System.EventHandler(this.TiltChannel_SelectedIndexChanged);
            // 
            // RotateChannel
            // 
            this.RotateChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RotateChannel.FormattingEnabled = true;
            this.RotateChannel.Location = new System.Drawing.Point(694, 505);
            this.RotateChannel.Name = "RotateChannel";
            this.RotateChannel.Size = new System.Drawing.Size(103, 21);
            this.RotateChannel.TabIndex = 20;
            this.RotateChannel.SelectedIndexChanged += new System.EventHandler(this.RotateChannel_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 412);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 31;
            this.label7.Text = "Camera";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(691, 411);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 13);
            this.label8.TabIndex = 32;
            this.label8.Text = "Controller Channel";
            // 
            // Home
            // 
            this.Home.Location = new System.Drawing.Point(100, 500);
            this.Home.Name = "Home";
            this.Home.Size = new System.Drawing.Size(75, 23);
            this.Home.TabIndex = 33;
            this.Home.Text = "Home";
            this.Home.UseVisualStyleBackColor = true;
            this.Home.Click += new System.EventHandler(this.Home_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(499, 411);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 34;
            this.label5.Text = "Speed";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(627, 411);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 13);
            this.label6.TabIndex = 35;
            this.label6.Text = "Deccel";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(563, 411);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 13);
            this.label9.TabIndex = 36;
            this.label9.Text = "Accel";
            // 
            // SlideSpeed
            // 
            this.SlideSpeed.Location = new System.Drawing.Point(502, 428);
            this.SlideSpeed.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.SlideSpeed.Name = "SlideSpeed";
            this.SlideSpeed.Size = new System.Drawing.Size(58, 20);
            this.SlideSpeed.TabIndex = 37;
            // 
            // SlideDeccel
            // 
            this.SlideDeccel.Location = new System.Drawing.Point(630, 428);
            this.SlideDeccel.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.SlideDeccel.Name = "SlideDeccel";
            this.SlideDeccel.Size = new System.Drawing.Size(58, 20);
            this.SlideDeccel.TabIndex = 38;
            // 
            // SlideAccel
            // 
            this.SlideAccel.Location = new System.Drawing.Point(566, 428);
            this.SlideAccel.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.SlideAccel.Name = "SlideAccel";
            this.SlideAccel.Size = new System.Drawing.Size(58, 20);
            this.SlideAccel.TabIndex = 39;
            // 
            // PanAccel
            // 
            this.PanAccel.Location = new System.Drawing.Point(566, 454);
            this.PanAccel.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.PanAccel.Name = "PanAccel";
            this.PanAccel.Size = new System.Drawing.Size(58, 20);
            this.PanAccel.TabIndex = 42;
            // 
            // PanDeccel
            // 
            this.PanDeccel.Location = new System.Drawing.Point(630, 454);
            this.PanDeccel.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.PanDeccel.Name = "PanDeccel";
            this.PanDeccel.Size = new System.Drawing.Size(58, 20);
            this.PanDeccel.TabIndex = 41;
            // 
            // PanSpeed
            // 
            this.PanSpeed.Location = new System.Drawing.Point(502, 454);
            this.PanSpeed.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.PanSpeed.Name = "PanSpeed";
            this.PanSpeed.Size = new System.Drawing.Size(58, 20);
            this.PanSpeed.TabIndex = 40;
            // 
            // TiltAccel
            // 
            this.TiltAccel.Location = new System.Drawing.Point(566, 480);
            this.TiltAccel.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.TiltAccel.Name = "TiltAccel";
            this.TiltAccel.Size = new System.Drawing.Size(58, 20);
            this.TiltAccel.TabIndex = 45;
            // 
            // TiltDeccel
            // 
            this.TiltDeccel.Location = new System.Drawing.Point(630, 480);
            this.TiltDeccel.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.TiltDeccel.Name = "TiltDeccel";
            this.TiltDeccel.Size = new System.Drawing.Size(58, 20);
            this.TiltDeccel.TabIndex = 44;
            // 
            // TiltSpeed
            // 
            this.TiltSpeed.Location = new System.Drawing.Point(502, 480);
            this.TiltSpeed.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.TiltSpeed.Name = "TiltSpeed";
            this.TiltSpeed.Size = new System.Drawing.Size(58, 20);
            this.TiltSpeed.TabIndex = 43;
            // 
            // RotateAccel
            // 
            this.RotateAccel.Location = new System.Drawing.Point(566, 506);
            this.RotateAccel.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.RotateAccel.Name = "RotateAccel";
            this.RotateAccel.Size = new System.Drawing.Size(58, 20);
            this.RotateAccel.TabIndex = 48;
            // 
            // RotateDeccel
            // 
            this.RotateDeccel.Location = new System.Drawing.Point(630, 506);
            this.RotateDeccel.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.RotateDeccel.Name = "RotateDeccel";
            this.RotateDeccel.Size = new System.Drawing.Size(58, 20);
            this.RotateDeccel.TabIndex = 47;
            // 
            // RotateSpeed
            // 
            this.RotateSpeed.Location = new System.Drawing.Point(502, 506);
            this.RotateSpeed.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.RotateSpeed.Name = "RotateSpeed";
            this.RotateSpeed.Size = new System.Drawing.Size(58, 20);
            this.RotateSpeed.TabIndex = 46;
            // 
            // actions
            // 
            this.actions.FormattingEnabled = true;
            this.actions.Location = new System.Drawing.Point(12, 12);
            this.actions.Name = "actions";
            this.actions.Size = new System.Drawing.Size(252, 394);
            this.actions.TabIndex = 49;
            this.actions.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.actions_MouseDoubleClick);
            // 
            // saveFile
            // 
            this.saveFile.Filter = "Contoso Camera Control|*.ctl|All files|*.*";
            // 
            // openFile
            // 
            this.openFile.Filter = "Contoso Camera Control|*.ctl|All files|*.*";
            // 
            // Clear
            // 
            this.Clear.Location = new System.Drawing.Point(189, 470);
            this.Clear.Name = "Clear";
            this.Clear.Size = new System.Drawing.Size(75, 23);
            this.Clear.TabIndex = 50;
            this.Clear.Text = "Clear";
            this.Clear.UseVisualStyleBackColor = true;
            this.Clear.Click += new System.EventHandler(this.Clear_Click);
            // 
            // Record
            // 
            this.Record.Location = new System.Drawing.Point(12, 511);
            this.Record.Name = "Record";
            this.Record.Size = new System.Drawing.Size(75, 23);
            this.Record.TabIndex = 51;
            this.Record.Text = "Record";
            this.Record.UseVisualStyleBackColor = true;
            this.Record.Click += new System.EventHandler(this.Record_Click);
            // 
            // saveVideo
            // 
            this.saveVideo.Filter = "Avi Files (*.avi)|*.avi";
            // 
            // UpdateBtn
            // 
            this.UpdateBtn.Location = new System.Drawing.Point(100, 441);
            this.UpdateBtn.Name = "UpdateBtn";
            this.UpdateBtn.Size = new System.Drawing.Size(75, 24);
            this.UpdateBtn.TabIndex = 52;
            this.UpdateBtn.Text = "Update";
            this.UpdateBtn.UseVisualStyleBackColor = true;
            this.UpdateBtn.Click += new System.EventHandler(this.Update_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(446, 412);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(25, 13);
            this.label10.TabIndex = 53;
            this.label10.Text = "Pos";
            // 
            // SlidePos
            // 
            this.SlidePos.Location = new System.Drawing.Point(449, 428);
            this.SlidePos.Name = "SlidePos";
            this.SlidePos.ReadOnly = true;
            this.SlidePos.Size = new System.Drawing.Size(47, 20);
            this.SlidePos.TabIndex = 54;
            // 
            // RotatePos
            // 
            this.RotatePos.Location = new System.Drawing.Point(449, 506);
            this.RotatePos.Name = "RotatePos";
            this.RotatePos.ReadOnly = true;
            this.RotatePos.Size = new System.Drawing.Size(47, 20);
            this.RotatePos.TabIndex = 55;
            // 
            // TiltPos
            // 
            this.TiltPos.Location = new System.Drawing.Point(449, 480);
            this.TiltPos.Name = "TiltPos";
            this.TiltPos.ReadOnly = true;
            this.TiltPos.Size = new System.Drawing.Size(47, 20);
            this.TiltPos.TabIndex = 56;
            // 
            // PanPos
            // 
            this.PanPos.Location = new System.Drawing.Point(449, 454);
            this.PanPos.Name = "PanPos";
            this.PanPos.ReadOnly = true;
            this.PanPos.Size = new System.Drawing.Size(47, 20);
            this.PanPos.TabIndex = 57;
            // 
            // syncmoves
            // 
            this.syncmoves.AutoSize = true;
            this.syncmoves.Location = new System.Drawing.Point(502, 532);
            this.syncmoves.Name = "syncmoves";
            this.syncmoves.Size = new System.Drawing.Size(85, 17);
            this.syncmoves.TabIndex = 58;
            this.syncmoves.Text = "Sync Moves";
            this.syncmoves.UseVisualStyleBackColor = true;
            this.syncmoves.CheckedChanged += new System.EventHandler(this.syncmoves_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(809, 561);
            this.Controls.Add(this.syncmoves);
            this.Controls.Add(this.PanPos);
            this.Controls.Add(this.TiltPos);
            this.Controls.Add(this.RotatePos);
            this.Controls.Add(this.SlidePos);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.UpdateBtn);
            this.Controls.Add(this.Record);
            this.Controls.Add(this.Clear);
            this.Controls.Add(this.actions);
            this.Controls.Add(this.RotateAccel);
            this.Controls.Add(this.RotateDeccel);
            this.Controls.Add(this.RotateSpeed);
            this.Controls.Add(this.TiltAccel);
            this.Controls.Add(this.TiltDeccel);
            this.Controls.Add(this.TiltSpeed);
            this.Controls.Add(this.PanAccel);
            this.Controls.Add(this.PanDeccel);
            this.Controls.Add(this.PanSpeed);
            this.Controls.Add(this.SlideAccel);
            this.Controls.Add(this.SlideDeccel);
            this.Controls.Add(this.SlideSpeed);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.Home);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.RotateChannel);
            this.Controls.Add(this.TiltChannel);
            this.Controls.Add(this.PanChannel);
            this.Controls.Add(this.SlideChannel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.AddKeyFrame);
            this.Controls.Add(this.SaveSequence);
            this.Controls.Add(this.LoadSequence);
            this.Controls.Add(this.RunSequence);
            this.Controls.Add(this.DeleteSelected);
            this.Controls.Add(this.Cameras);
            this.Controls.Add(this.EnableCamera);
            this.Controls.Add(this.Camera);
            this.Controls.Add(this.Rotate);
            this.Controls.Add(this.Slide);
            this.Controls.Add(this.Pan);
            this.Controls.Add(this.Tilt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Form1";
            this.Text = "Contoso Camera Control";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Tilt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Pan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Slide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rotate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Camera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SlideSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SlideDeccel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SlideAccel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanAccel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanDeccel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TiltAccel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TiltDeccel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TiltSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RotateAccel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RotateDeccel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RotateSpeed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TrackBar Tilt;
        private System.Windows.Forms.TrackBar Pan;
        private System.Windows.Forms.TrackBar Slide;
        private System.Windows.Forms.TrackBar Rotate;
        private System.Windows.Forms.PictureBox Camera;
        private System.Windows.Forms.Button EnableCamera;
        private System.Windows.Forms.ComboBox Cameras;
        private System.Windows.Forms.Button DeleteSelected;
        private System.Windows.Forms.Button RunSequence;
        private System.Windows.Forms.Button LoadSequence;
        private System.Windows.Forms.Button SaveSequence;
        private System.Windows.Forms.Button AddKeyFrame;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox SlideChannel;
        private System.Windows.Forms.ComboBox PanChannel;
        private System.Windows.Forms.ComboBox TiltChannel;
        private System.Windows.Forms.ComboBox RotateChannel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button Home;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown SlideSpeed;
        private System.Windows.Forms.NumericUpDown SlideDeccel;
        private System.Windows.Forms.NumericUpDown SlideAccel;
        private System.Windows.Forms.NumericUpDown PanAccel;
        private System.Windows.Forms.NumericUpDown PanDeccel;
        private System.Windows.Forms.NumericUpDown PanSpeed;
        private System.Windows.Forms.NumericUpDown TiltAccel;
        private System.Windows.Forms.NumericUpDown TiltDeccel;
        private System.Windows.Forms.NumericUpDown TiltSpeed;
        private System.Windows.Forms.NumericUpDown RotateAccel;
        private System.Windows.Forms.NumericUpDown RotateDeccel;
        private System.Windows.Forms.NumericUpDown RotateSpeed;
        private System.Windows.Forms.ListBox actions;
        private System.Windows.Forms.SaveFileDialog saveFile;
        private System.Windows.Forms.OpenFileDialog openFile;
        private System.Windows.Forms.Button Clear;
        private System.Windows.Forms.Button Record;
        private System.Windows.Forms.SaveFileDialog saveVideo;
        private System.Windows.Forms.Button UpdateBtn;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox SlidePos;
        private System.Windows.Forms.TextBox RotatePos;
        private System.Windows.Forms.TextBox TiltPos;
        private System.Windows.Forms.TextBox PanPos;
        private System.Windows.Forms.CheckBox syncmoves;
    }
}
