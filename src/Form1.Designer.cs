namespace QuickPokerAPIDemo
{
    partial class Form1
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
            this.btnOfferGame = new System.Windows.Forms.Button();
            this.txtResponse = new System.Windows.Forms.TextBox();
            this.txtRequest = new System.Windows.Forms.TextBox();
            this.btnCancelGameOffer = new System.Windows.Forms.Button();
            this.btnPollForGameState = new System.Windows.Forms.Button();
            this.txtPlayerKey = new System.Windows.Forms.TextBox();
            this.btnMakeMove = new System.Windows.Forms.Button();
            this.txtBetSize = new System.Windows.Forms.TextBox();
            this.chkFold = new System.Windows.Forms.CheckBox();
            this.txtMaximumWaitTime = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStyle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnGetListOfGameStyles = new System.Windows.Forms.Button();
            this.btnAutoPlayGame = new System.Windows.Forms.Button();
            this.txtThinkingTime = new System.Windows.Forms.TextBox();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.txtId = new System.Windows.Forms.TextBox();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOfferGame
            // 
            this.btnOfferGame.Location = new System.Drawing.Point(27, 71);
            this.btnOfferGame.Name = "btnOfferGame";
            this.btnOfferGame.Size = new System.Drawing.Size(140, 23);
            this.btnOfferGame.TabIndex = 0;
            this.btnOfferGame.Text = "OfferGame";
            this.btnOfferGame.UseVisualStyleBackColor = true;
            this.btnOfferGame.Click += new System.EventHandler(this.btnOfferGame_Click);
            // 
            // txtResponse
            // 
            this.txtResponse.Location = new System.Drawing.Point(300, 201);
            this.txtResponse.Multiline = true;
            this.txtResponse.Name = "txtResponse";
            this.txtResponse.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtResponse.Size = new System.Drawing.Size(580, 493);
            this.txtResponse.TabIndex = 2;
            // 
            // txtRequest
            // 
            this.txtRequest.Location = new System.Drawing.Point(300, 12);
            this.txtRequest.Multiline = true;
            this.txtRequest.Name = "txtRequest";
            this.txtRequest.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRequest.Size = new System.Drawing.Size(580, 183);
            this.txtRequest.TabIndex = 3;
            // 
            // btnCancelGameOffer
            // 
            this.btnCancelGameOffer.Location = new System.Drawing.Point(27, 141);
            this.btnCancelGameOffer.Name = "btnCancelGameOffer";
            this.btnCancelGameOffer.Size = new System.Drawing.Size(140, 23);
            this.btnCancelGameOffer.TabIndex = 5;
            this.btnCancelGameOffer.Text = "CancelGameOffer";
            this.btnCancelGameOffer.UseVisualStyleBackColor = true;
            this.btnCancelGameOffer.Click += new System.EventHandler(this.btnCancelGameOffer_Click);
            // 
            // btnPollForGameState
            // 
            this.btnPollForGameState.Location = new System.Drawing.Point(27, 183);
            this.btnPollForGameState.Name = "btnPollForGameState";
            this.btnPollForGameState.Size = new System.Drawing.Size(140, 23);
            this.btnPollForGameState.TabIndex = 7;
            this.btnPollForGameState.Text = "PollForGameState";
            this.btnPollForGameState.UseVisualStyleBackColor = true;
            this.btnPollForGameState.Click += new System.EventHandler(this.btnPollForGameState_Click);
            // 
            // txtPlayerKey
            // 
            this.txtPlayerKey.Location = new System.Drawing.Point(27, 100);
            this.txtPlayerKey.Name = "txtPlayerKey";
            this.txtPlayerKey.Size = new System.Drawing.Size(258, 20);
            this.txtPlayerKey.TabIndex = 8;
            this.txtPlayerKey.Text = "PlayerKey not yet set";
            // 
            // btnMakeMove
            // 
            this.btnMakeMove.Location = new System.Drawing.Point(27, 260);
            this.btnMakeMove.Name = "btnMakeMove";
            this.btnMakeMove.Size = new System.Drawing.Size(140, 23);
            this.btnMakeMove.TabIndex = 9;
            this.btnMakeMove.Text = "MakeMove";
            this.btnMakeMove.UseVisualStyleBackColor = true;
            this.btnMakeMove.Click += new System.EventHandler(this.btnMakeMove_Click);
            // 
            // txtBetSize
            // 
            this.txtBetSize.Location = new System.Drawing.Point(144, 225);
            this.txtBetSize.Name = "txtBetSize";
            this.txtBetSize.Size = new System.Drawing.Size(141, 20);
            this.txtBetSize.TabIndex = 10;
            this.txtBetSize.Text = "20";
            // 
            // chkFold
            // 
            this.chkFold.AutoSize = true;
            this.chkFold.Location = new System.Drawing.Point(35, 228);
            this.chkFold.Name = "chkFold";
            this.chkFold.Size = new System.Drawing.Size(103, 17);
            this.chkFold.TabIndex = 11;
            this.chkFold.Text = "Fold?    BetSize:";
            this.chkFold.UseVisualStyleBackColor = true;
            // 
            // txtMaximumWaitTime
            // 
            this.txtMaximumWaitTime.Location = new System.Drawing.Point(140, 652);
            this.txtMaximumWaitTime.Name = "txtMaximumWaitTime";
            this.txtMaximumWaitTime.Size = new System.Drawing.Size(139, 20);
            this.txtMaximumWaitTime.TabIndex = 12;
            this.txtMaximumWaitTime.Text = "1000";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 655);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "MaximumWaitTime";
            // 
            // txtStyle
            // 
            this.txtStyle.Location = new System.Drawing.Point(230, 71);
            this.txtStyle.Name = "txtStyle";
            this.txtStyle.Size = new System.Drawing.Size(55, 20);
            this.txtStyle.TabIndex = 14;
            this.txtStyle.Text = "10";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(191, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Style:";
            // 
            // btnGetListOfGameStyles
            // 
            this.btnGetListOfGameStyles.Location = new System.Drawing.Point(27, 311);
            this.btnGetListOfGameStyles.Name = "btnGetListOfGameStyles";
            this.btnGetListOfGameStyles.Size = new System.Drawing.Size(140, 23);
            this.btnGetListOfGameStyles.TabIndex = 16;
            this.btnGetListOfGameStyles.Text = "GetListOfGameStyles";
            this.btnGetListOfGameStyles.UseVisualStyleBackColor = true;
            this.btnGetListOfGameStyles.Click += new System.EventHandler(this.btnGetListOfGameStyles_Click);
            // 
            // btnAutoPlayGame
            // 
            this.btnAutoPlayGame.Location = new System.Drawing.Point(27, 431);
            this.btnAutoPlayGame.Name = "btnAutoPlayGame";
            this.btnAutoPlayGame.Size = new System.Drawing.Size(140, 23);
            this.btnAutoPlayGame.TabIndex = 17;
            this.btnAutoPlayGame.Text = "Auto Play Game";
            this.btnAutoPlayGame.UseVisualStyleBackColor = true;
            this.btnAutoPlayGame.Click += new System.EventHandler(this.btnAutoPlayGame_Click);
            // 
            // txtThinkingTime
            // 
            this.txtThinkingTime.Location = new System.Drawing.Point(103, 390);
            this.txtThinkingTime.Name = "txtThinkingTime";
            this.txtThinkingTime.Size = new System.Drawing.Size(182, 20);
            this.txtThinkingTime.TabIndex = 18;
            this.txtThinkingTime.Text = "500";
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(27, 16);
            this.txtId.Name = "txtId";
            this.txtId.Size = new System.Drawing.Size(124, 20);
            this.txtId.TabIndex = 1;
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(157, 16);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(128, 20);
            this.txtPwd.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 393);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Thinking time:";
            // 
            // txtURL
            // 
            this.txtURL.Location = new System.Drawing.Point(62, 42);
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new System.Drawing.Size(223, 20);
            this.txtURL.TabIndex = 3;
            this.txtURL.Text = "https://beta.example/Api/";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "URL:";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 715);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtURL);
            this.Controls.Add(this.txtId);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.txtThinkingTime);
            this.Controls.Add(this.btnAutoPlayGame);
            this.Controls.Add(this.btnGetListOfGameStyles);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtStyle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtMaximumWaitTime);
            this.Controls.Add(this.chkFold);
            this.Controls.Add(this.txtBetSize);
            this.Controls.Add(this.btnMakeMove);
            this.Controls.Add(this.txtPlayerKey);
            this.Controls.Add(this.btnPollForGameState);
            this.Controls.Add(this.btnCancelGameOffer);
            this.Controls.Add(this.txtRequest);
            this.Controls.Add(this.txtResponse);
            this.Controls.Add(this.btnOfferGame);
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOfferGame;
        private System.Windows.Forms.TextBox txtResponse;
        private System.Windows.Forms.TextBox txtRequest;
        private System.Windows.Forms.Button btnCancelGameOffer;
        private System.Windows.Forms.Button btnPollForGameState;
        private System.Windows.Forms.TextBox txtPlayerKey;
        private System.Windows.Forms.Button btnMakeMove;
        private System.Windows.Forms.TextBox txtBetSize;
        private System.Windows.Forms.CheckBox chkFold;
        private System.Windows.Forms.TextBox txtMaximumWaitTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtStyle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnGetListOfGameStyles;
        private System.Windows.Forms.Button btnAutoPlayGame;
        private System.Windows.Forms.TextBox txtThinkingTime;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.TextBox txtURL;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
