/*
 * A user control that displays one block of eight inputs, eight outputs, eight counters and one
 * analog value from a FishFace interface, and can optionally drive four motors. Start stores the
 * interface and enables the timer. Each tick polls the interface and recolours or relabels the
 * controls, and a failing tick turns the ready marker red. Mouse handlers on the direction labels
 * call SetMotor. A right-button press latches a motor on until its motor label is clicked. Start
 * must run before Stop or any motor handler, because those use the instance that Start stores.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FishFace40
{
  /// <summary>
  /// Kleines Preview-Panel mit Status von Inputs und Outputs
  /// </summary>
  public class FishExtPanel : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Owns the timer created in InitializeComponent, so Dispose stops and releases it along with
    /// the control.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblReady;
    private System.Windows.Forms.Label lblIFDaten;
    private System.Windows.Forms.Label label31;
    private System.Windows.Forms.Label lblAnalogAX;
    private System.Windows.Forms.Label lblMotor1;
    private System.Windows.Forms.Label lblMotor2;
    private System.Windows.Forms.Label lblMotor3;
    private System.Windows.Forms.Label lblMotor4;
    private System.Windows.Forms.Panel pnlAusgabe;
    private System.Windows.Forms.Label lblDreh5;
    private System.Windows.Forms.Label lblDreh6;
    private System.Windows.Forms.Label lblDreh8;
    private System.Windows.Forms.Label lblDreh1;
    private System.Windows.Forms.Label lblDreh2;
    private System.Windows.Forms.Label lblDreh3;
    private System.Windows.Forms.Label lblDreh4;
    private System.Windows.Forms.Label lblDreh7;
    private System.Windows.Forms.Label lblCounter5;
    private System.Windows.Forms.Label lblCounter6;
    private System.Windows.Forms.Label lblCounter7;
    private System.Windows.Forms.Label lblCounter8;
    private System.Windows.Forms.Label lblCounter1;
    private System.Windows.Forms.Label lblCounter2;
    private System.Windows.Forms.Label lblCounter3;
    private System.Windows.Forms.Label lblCounter4;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Panel pnlEingabe;
    private System.Windows.Forms.Label lblEingabe5;
    private System.Windows.Forms.Label lblEingabe6;
    private System.Windows.Forms.Label lblEingabe8;
    private System.Windows.Forms.Label lblEingabe1;
    private System.Windows.Forms.Label lblEingabe2;
    private System.Windows.Forms.Label lblEingabe3;
    private System.Windows.Forms.Label lblEingabe4;
    private System.Windows.Forms.Label lblEingabe7;
    private System.Windows.Forms.Timer tmrPanel;

    /// <summary>
    /// Set only by Start, and read by the timer tick, Stop and the motor handlers.
    /// </summary>
    private FishFace ft;
    private bool FAllowInteract;
    private bool FShowAll;
    /// <summary>
    /// Derived only in the ExtensionNr setter, so it stays 0 (the first block of eight bits) until
    /// ExtensionNr is assigned.
    /// </summary>
    private int FBitOffset;
    private int FExtensionNr;
    
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
  
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.lblReady = new System.Windows.Forms.Label();
      this.lblIFDaten = new System.Windows.Forms.Label();
      this.label31 = new System.Windows.Forms.Label();
      this.lblAnalogAX = new System.Windows.Forms.Label();
      this.lblMotor1 = new System.Windows.Forms.Label();
      this.lblMotor2 = new System.Windows.Forms.Label();
      this.lblMotor3 = new System.Windows.Forms.Label();
      this.lblMotor4 = new System.Windows.Forms.Label();
      this.pnlAusgabe = new System.Windows.Forms.Panel();
      this.lblDreh5 = new System.Windows.Forms.Label();
      this.lblDreh6 = new System.Windows.Forms.Label();
      this.lblDreh8 = new System.Windows.Forms.Label();
      this.lblDreh1 = new System.Windows.Forms.Label();
      this.lblDreh2 = new System.Windows.Forms.Label();
      this.lblDreh3 = new System.Windows.Forms.Label();
      this.lblDreh4 = new System.Windows.Forms.Label();
      this.lblDreh7 = new System.Windows.Forms.Label();
      this.lblCounter5 = new System.Windows.Forms.Label();
      this.lblCounter6 = new System.Windows.Forms.Label();
      this.lblCounter7 = new System.Windows.Forms.Label();
      this.lblCounter8 = new System.Windows.Forms.Label();
      this.lblCounter1 = new System.Windows.Forms.Label();
      this.lblCounter2 = new System.Windows.Forms.Label();
      this.lblCounter3 = new System.Windows.Forms.Label();
      this.lblCounter4 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.pnlEingabe = new System.Windows.Forms.Panel();
      this.lblEingabe5 = new System.Windows.Forms.Label();
      this.lblEingabe6 = new System.Windows.Forms.Label();
      this.lblEingabe8 = new System.Windows.Forms.Label();
      this.lblEingabe1 = new System.Windows.Forms.Label();
      this.lblEingabe2 = new System.Windows.Forms.Label();
      this.lblEingabe3 = new System.Windows.Forms.Label();
      this.lblEingabe4 = new System.Windows.Forms.Label();
      this.lblEingabe7 = new System.Windows.Forms.Label();
      this.tmrPanel = new System.Windows.Forms.Timer(this.components);
      this.pnlAusgabe.SuspendLayout();
      this.pnlEingabe.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblReady
      // 
      this.lblReady.BackColor = System.Drawing.SystemColors.ControlDark;
      this.lblReady.Location = new System.Drawing.Point(140, 189);
      this.lblReady.Name = "lblReady";
      this.lblReady.Size = new System.Drawing.Size(16, 16);
      this.lblReady.TabIndex = 54;
      // 
      // lblIFDaten
      // 
      this.lblIFDaten.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblIFDaten.Location = new System.Drawing.Point(8, 215);
      this.lblIFDaten.Name = "lblIFDaten";
      this.lblIFDaten.Size = new System.Drawing.Size(152, 36);
      this.lblIFDaten.TabIndex = 53;
      this.lblIFDaten.Text = "Interface Daten";
      this.lblIFDaten.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label31
      // 
      this.label31.AutoSize = true;
      this.label31.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label31.Location = new System.Drawing.Point(17, 187);
      this.label31.Name = "label31";
      this.label31.Size = new System.Drawing.Size(24, 16);
      this.label31.TabIndex = 46;
      this.label31.Text = "AX";
      // 
      // lblAnalogAX
      // 
      this.lblAnalogAX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.lblAnalogAX.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblAnalogAX.Location = new System.Drawing.Point(44, 187);
      this.lblAnalogAX.Name = "lblAnalogAX";
      this.lblAnalogAX.Size = new System.Drawing.Size(40, 14);
      this.lblAnalogAX.TabIndex = 45;
      this.lblAnalogAX.Tag = "2";
      this.lblAnalogAX.Text = "0";
      this.lblAnalogAX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblMotor1
      // 
      this.lblMotor1.AutoSize = true;
      this.lblMotor1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.lblMotor1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblMotor1.Location = new System.Drawing.Point(125, 154);
      this.lblMotor1.Name = "lblMotor1";
      this.lblMotor1.Size = new System.Drawing.Size(25, 16);
      this.lblMotor1.TabIndex = 44;
      this.lblMotor1.Tag = "1";
      this.lblMotor1.Text = "M1";
      this.lblMotor1.Click += new System.EventHandler(this.lblMotorClick);
      // 
      // lblMotor2
      // 
      this.lblMotor2.AutoSize = true;
      this.lblMotor2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.lblMotor2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblMotor2.Location = new System.Drawing.Point(93, 154);
      this.lblMotor2.Name = "lblMotor2";
      this.lblMotor2.Size = new System.Drawing.Size(25, 16);
      this.lblMotor2.TabIndex = 43;
      this.lblMotor2.Tag = "2";
      this.lblMotor2.Text = "M2";
      this.lblMotor2.Click += new System.EventHandler(this.lblMotorClick);
      // 
      // lblMotor3
      // 
      this.lblMotor3.AutoSize = true;
      this.lblMotor3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.lblMotor3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblMotor3.Location = new System.Drawing.Point(55, 154);
      this.lblMotor3.Name = "lblMotor3";
      this.lblMotor3.Size = new System.Drawing.Size(25, 16);
      this.lblMotor3.TabIndex = 42;
      this.lblMotor3.Tag = "3";
      this.lblMotor3.Text = "M3";
      this.lblMotor3.Click += new System.EventHandler(this.lblMotorClick);
      // 
      // lblMotor4
      // 
      this.lblMotor4.AutoSize = true;
      this.lblMotor4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.lblMotor4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblMotor4.Location = new System.Drawing.Point(24, 154);
      this.lblMotor4.Name = "lblMotor4";
      this.lblMotor4.Size = new System.Drawing.Size(25, 16);
      this.lblMotor4.TabIndex = 41;
      this.lblMotor4.Tag = "4";
      this.lblMotor4.Text = "M4";
      this.lblMotor4.Click += new System.EventHandler(this.lblMotorClick);
      // 
      // pnlAusgabe
      // 
      this.pnlAusgabe.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.pnlAusgabe.Controls.Add(this.lblDreh5);
      this.pnlAusgabe.Controls.Add(this.lblDreh6);
      this.pnlAusgabe.Controls.Add(this.lblDreh8);
      this.pnlAusgabe.Controls.Add(this.lblDreh1);
      this.pnlAusgabe.Controls.Add(this.lblDreh2);
      this.pnlAusgabe.Controls.Add(this.lblDreh3);
      this.pnlAusgabe.Controls.Add(this.lblDreh4);
      this.pnlAusgabe.Controls.Add(this.lblDreh7);
      this.pnlAusgabe.Location = new System.Drawing.Point(18, 112);
      this.pnlAusgabe.Name = "pnlAusgabe";
      this.pnlAusgabe.Size = new System.Drawing.Size(136, 34);
      this.pnlAusgabe.TabIndex = 40;
      // 
      // lblDreh5
      // 
      this.lblDreh5.BackColor = System.Drawing.SystemColors.Control;
      this.lblDreh5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDreh5.Location = new System.Drawing.Point(53, 9);
      this.lblDreh5.Name = "lblDreh5";
      this.lblDreh5.Size = new System.Drawing.Size(12, 16);
      this.lblDreh5.TabIndex = 7;
      this.lblDreh5.Tag = "5";
      this.lblDreh5.Text = "L";
      this.lblDreh5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDrehDown);
      this.lblDreh5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDrehUp);
      // 
      // lblDreh6
      // 
      this.lblDreh6.BackColor = System.Drawing.SystemColors.Control;
      this.lblDreh6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDreh6.Location = new System.Drawing.Point(37, 9);
      this.lblDreh6.Name = "lblDreh6";
      this.lblDreh6.Size = new System.Drawing.Size(12, 16);
      this.lblDreh6.TabIndex = 6;
      this.lblDreh6.Tag = "6";
      this.lblDreh6.Text = "R";
      this.lblDreh6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDrehDown);
      this.lblDreh6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDrehUp);
      // 
      // lblDreh8
      // 
      this.lblDreh8.BackColor = System.Drawing.SystemColors.Control;
      this.lblDreh8.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDreh8.Location = new System.Drawing.Point(5, 9);
      this.lblDreh8.Name = "lblDreh8";
      this.lblDreh8.Size = new System.Drawing.Size(12, 16);
      this.lblDreh8.TabIndex = 5;
      this.lblDreh8.Tag = "8";
      this.lblDreh8.Text = "R";
      this.lblDreh8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDrehDown);
      this.lblDreh8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDrehUp);
      // 
      // lblDreh1
      // 
      this.lblDreh1.BackColor = System.Drawing.SystemColors.Control;
      this.lblDreh1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDreh1.Location = new System.Drawing.Point(115, 9);
      this.lblDreh1.Name = "lblDreh1";
      this.lblDreh1.Size = new System.Drawing.Size(12, 16);
      this.lblDreh1.TabIndex = 4;
      this.lblDreh1.Tag = "1";
      this.lblDreh1.Text = "L";
      this.lblDreh1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDrehDown);
      this.lblDreh1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDrehUp);
      // 
      // lblDreh2
      // 
      this.lblDreh2.BackColor = System.Drawing.SystemColors.Control;
      this.lblDreh2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDreh2.Location = new System.Drawing.Point(101, 9);
      this.lblDreh2.Name = "lblDreh2";
      this.lblDreh2.Size = new System.Drawing.Size(12, 16);
      this.lblDreh2.TabIndex = 3;
      this.lblDreh2.Tag = "2";
      this.lblDreh2.Text = "R";
      this.lblDreh2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDrehDown);
      this.lblDreh2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDrehUp);
      // 
      // lblDreh3
      // 
      this.lblDreh3.BackColor = System.Drawing.SystemColors.Control;
      this.lblDreh3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDreh3.Location = new System.Drawing.Point(87, 9);
      this.lblDreh3.Name = "lblDreh3";
      this.lblDreh3.Size = new System.Drawing.Size(12, 16);
      this.lblDreh3.TabIndex = 2;
      this.lblDreh3.Tag = "3";
      this.lblDreh3.Text = "L";
      this.lblDreh3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDrehDown);
      this.lblDreh3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDrehUp);
      // 
      // lblDreh4
      // 
      this.lblDreh4.BackColor = System.Drawing.SystemColors.Control;
      this.lblDreh4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDreh4.Location = new System.Drawing.Point(74, 9);
      this.lblDreh4.Name = "lblDreh4";
      this.lblDreh4.Size = new System.Drawing.Size(12, 16);
      this.lblDreh4.TabIndex = 1;
      this.lblDreh4.Tag = "4";
      this.lblDreh4.Text = "R";
      this.lblDreh4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDrehDown);
      this.lblDreh4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDrehUp);
      // 
      // lblDreh7
      // 
      this.lblDreh7.BackColor = System.Drawing.SystemColors.Control;
      this.lblDreh7.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDreh7.Location = new System.Drawing.Point(21, 9);
      this.lblDreh7.Name = "lblDreh7";
      this.lblDreh7.Size = new System.Drawing.Size(12, 16);
      this.lblDreh7.TabIndex = 0;
      this.lblDreh7.Tag = "7";
      this.lblDreh7.Text = "L";
      this.lblDreh7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDrehDown);
      this.lblDreh7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDrehUp);
      // 
      // lblCounter5
      // 
      this.lblCounter5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.lblCounter5.Location = new System.Drawing.Point(120, 86);
      this.lblCounter5.Name = "lblCounter5";
      this.lblCounter5.Size = new System.Drawing.Size(30, 12);
      this.lblCounter5.TabIndex = 39;
      this.lblCounter5.Tag = "5";
      this.lblCounter5.Text = "0";
      this.lblCounter5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // lblCounter6
      // 
      this.lblCounter6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.lblCounter6.Location = new System.Drawing.Point(87, 86);
      this.lblCounter6.Name = "lblCounter6";
      this.lblCounter6.Size = new System.Drawing.Size(30, 12);
      this.lblCounter6.TabIndex = 38;
      this.lblCounter6.Tag = "6";
      this.lblCounter6.Text = "0";
      this.lblCounter6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // lblCounter7
      // 
      this.lblCounter7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.lblCounter7.Location = new System.Drawing.Point(51, 86);
      this.lblCounter7.Name = "lblCounter7";
      this.lblCounter7.Size = new System.Drawing.Size(30, 12);
      this.lblCounter7.TabIndex = 37;
      this.lblCounter7.Tag = "7";
      this.lblCounter7.Text = "0";
      this.lblCounter7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // lblCounter8
      // 
      this.lblCounter8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.lblCounter8.Location = new System.Drawing.Point(15, 86);
      this.lblCounter8.Name = "lblCounter8";
      this.lblCounter8.Size = new System.Drawing.Size(30, 12);
      this.lblCounter8.TabIndex = 36;
      this.lblCounter8.Tag = "8";
      this.lblCounter8.Text = "0";
      this.lblCounter8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // lblCounter1
      // 
      this.lblCounter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.lblCounter1.Location = new System.Drawing.Point(126, 64);
      this.lblCounter1.Name = "lblCounter1";
      this.lblCounter1.Size = new System.Drawing.Size(30, 12);
      this.lblCounter1.TabIndex = 35;
      this.lblCounter1.Tag = "1";
      this.lblCounter1.Text = "0";
      this.lblCounter1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // lblCounter2
      // 
      this.lblCounter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.lblCounter2.Location = new System.Drawing.Point(93, 64);
      this.lblCounter2.Name = "lblCounter2";
      this.lblCounter2.Size = new System.Drawing.Size(30, 12);
      this.lblCounter2.TabIndex = 34;
      this.lblCounter2.Tag = "2";
      this.lblCounter2.Text = "0";
      this.lblCounter2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // lblCounter3
      // 
      this.lblCounter3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.lblCounter3.Location = new System.Drawing.Point(57, 64);
      this.lblCounter3.Name = "lblCounter3";
      this.lblCounter3.Size = new System.Drawing.Size(30, 12);
      this.lblCounter3.TabIndex = 33;
      this.lblCounter3.Tag = "3";
      this.lblCounter3.Text = "0";
      this.lblCounter3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // lblCounter4
      // 
      this.lblCounter4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.lblCounter4.Location = new System.Drawing.Point(21, 64);
      this.lblCounter4.Name = "lblCounter4";
      this.lblCounter4.Size = new System.Drawing.Size(30, 12);
      this.lblCounter4.TabIndex = 32;
      this.lblCounter4.Tag = "4";
      this.lblCounter4.Text = "0";
      this.lblCounter4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Location = new System.Drawing.Point(134, 51);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(16, 13);
      this.label11.TabIndex = 31;
      this.label11.Text = "I1";
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(24, 51);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(16, 13);
      this.label10.TabIndex = 30;
      this.label10.Text = "I8";
      // 
      // pnlEingabe
      // 
      this.pnlEingabe.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.pnlEingabe.Controls.Add(this.lblEingabe5);
      this.pnlEingabe.Controls.Add(this.lblEingabe6);
      this.pnlEingabe.Controls.Add(this.lblEingabe8);
      this.pnlEingabe.Controls.Add(this.lblEingabe1);
      this.pnlEingabe.Controls.Add(this.lblEingabe2);
      this.pnlEingabe.Controls.Add(this.lblEingabe3);
      this.pnlEingabe.Controls.Add(this.lblEingabe4);
      this.pnlEingabe.Controls.Add(this.lblEingabe7);
      this.pnlEingabe.Location = new System.Drawing.Point(17, 14);
      this.pnlEingabe.Name = "pnlEingabe";
      this.pnlEingabe.Size = new System.Drawing.Size(137, 34);
      this.pnlEingabe.TabIndex = 29;
      // 
      // lblEingabe5
      // 
      this.lblEingabe5.BackColor = System.Drawing.SystemColors.Control;
      this.lblEingabe5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblEingabe5.Location = new System.Drawing.Point(53, 9);
      this.lblEingabe5.Name = "lblEingabe5";
      this.lblEingabe5.Size = new System.Drawing.Size(12, 16);
      this.lblEingabe5.TabIndex = 7;
      this.lblEingabe5.Tag = "5";
      this.lblEingabe5.Text = "I";
      // 
      // lblEingabe6
      // 
      this.lblEingabe6.BackColor = System.Drawing.SystemColors.Control;
      this.lblEingabe6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblEingabe6.Location = new System.Drawing.Point(38, 9);
      this.lblEingabe6.Name = "lblEingabe6";
      this.lblEingabe6.Size = new System.Drawing.Size(12, 16);
      this.lblEingabe6.TabIndex = 6;
      this.lblEingabe6.Tag = "6";
      this.lblEingabe6.Text = "I";
      // 
      // lblEingabe8
      // 
      this.lblEingabe8.BackColor = System.Drawing.SystemColors.Control;
      this.lblEingabe8.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblEingabe8.Location = new System.Drawing.Point(8, 9);
      this.lblEingabe8.Name = "lblEingabe8";
      this.lblEingabe8.Size = new System.Drawing.Size(12, 16);
      this.lblEingabe8.TabIndex = 5;
      this.lblEingabe8.Tag = "8";
      this.lblEingabe8.Text = "I";
      // 
      // lblEingabe1
      // 
      this.lblEingabe1.BackColor = System.Drawing.SystemColors.Control;
      this.lblEingabe1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblEingabe1.Location = new System.Drawing.Point(113, 9);
      this.lblEingabe1.Name = "lblEingabe1";
      this.lblEingabe1.Size = new System.Drawing.Size(12, 16);
      this.lblEingabe1.TabIndex = 4;
      this.lblEingabe1.Tag = "1";
      this.lblEingabe1.Text = "I";
      // 
      // lblEingabe2
      // 
      this.lblEingabe2.BackColor = System.Drawing.SystemColors.Control;
      this.lblEingabe2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblEingabe2.Location = new System.Drawing.Point(99, 9);
      this.lblEingabe2.Name = "lblEingabe2";
      this.lblEingabe2.Size = new System.Drawing.Size(12, 16);
      this.lblEingabe2.TabIndex = 3;
      this.lblEingabe2.Tag = "2";
      this.lblEingabe2.Text = "I";
      // 
      // lblEingabe3
      // 
      this.lblEingabe3.BackColor = System.Drawing.SystemColors.Control;
      this.lblEingabe3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblEingabe3.Location = new System.Drawing.Point(85, 9);
      this.lblEingabe3.Name = "lblEingabe3";
      this.lblEingabe3.Size = new System.Drawing.Size(12, 16);
      this.lblEingabe3.TabIndex = 2;
      this.lblEingabe3.Tag = "3";
      this.lblEingabe3.Text = "I";
      // 
      // lblEingabe4
      // 
      this.lblEingabe4.BackColor = System.Drawing.SystemColors.Control;
      this.lblEingabe4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblEingabe4.Location = new System.Drawing.Point(71, 9);
      this.lblEingabe4.Name = "lblEingabe4";
      this.lblEingabe4.Size = new System.Drawing.Size(12, 16);
      this.lblEingabe4.TabIndex = 1;
      this.lblEingabe4.Tag = "4";
      this.lblEingabe4.Text = "I";
      // 
      // lblEingabe7
      // 
      this.lblEingabe7.BackColor = System.Drawing.SystemColors.Control;
      this.lblEingabe7.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblEingabe7.Location = new System.Drawing.Point(23, 9);
      this.lblEingabe7.Name = "lblEingabe7";
      this.lblEingabe7.Size = new System.Drawing.Size(12, 16);
      this.lblEingabe7.TabIndex = 0;
      this.lblEingabe7.Tag = "7";
      this.lblEingabe7.Text = "I";
      // 
      // tmrPanel
      // 
      this.tmrPanel.Tick += new System.EventHandler(this.tmrPanel_Tick);
      // 
      // FishExtPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.Controls.Add(this.lblReady);
      this.Controls.Add(this.lblIFDaten);
      this.Controls.Add(this.label31);
      this.Controls.Add(this.lblAnalogAX);
      this.Controls.Add(this.lblMotor1);
      this.Controls.Add(this.lblMotor2);
      this.Controls.Add(this.lblMotor3);
      this.Controls.Add(this.lblMotor4);
      this.Controls.Add(this.pnlAusgabe);
      this.Controls.Add(this.lblCounter5);
      this.Controls.Add(this.lblCounter6);
      this.Controls.Add(this.lblCounter7);
      this.Controls.Add(this.lblCounter8);
      this.Controls.Add(this.lblCounter1);
      this.Controls.Add(this.lblCounter2);
      this.Controls.Add(this.lblCounter3);
      this.Controls.Add(this.lblCounter4);
      this.Controls.Add(this.label11);
      this.Controls.Add(this.label10);
      this.Controls.Add(this.pnlEingabe);
      this.Name = "FishExtPanel";
      this.Size = new System.Drawing.Size(168, 261);
      this.pnlAusgabe.ResumeLayout(false);
      this.pnlEingabe.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Index 0 to 7 stands for channel 1 to 8, so the tick loop and the handlers reach labels by
    /// number instead of by field name.
    /// </summary>
    private Label[] AusgabeLabel = new Label[8];
    private Label[] EingabeLabel = new Label[8];
    private Label[] CounterLabel = new Label[8];
    /// <summary>
    /// Per-motor latch flag. Motor numbers run from 1 to 4, so only indices 0 to 3 are ever used.
    /// </summary>
    private bool[] MotorDauer = new bool[8];

    public FishExtPanel()
    {
      InitializeComponent();
      AusgabeLabel[0] = lblDreh1;
      AusgabeLabel[1] = lblDreh2;
      AusgabeLabel[2] = lblDreh3;
      AusgabeLabel[3] = lblDreh4;
      AusgabeLabel[4] = lblDreh5;
      AusgabeLabel[5] = lblDreh6;
      AusgabeLabel[6] = lblDreh7;
      AusgabeLabel[7] = lblDreh8;
      EingabeLabel[0] = lblEingabe1;
      EingabeLabel[1] = lblEingabe2;
      EingabeLabel[2] = lblEingabe3;
      EingabeLabel[3] = lblEingabe4;
      EingabeLabel[4] = lblEingabe5;
      EingabeLabel[5] = lblEingabe6;
      EingabeLabel[6] = lblEingabe7;
      EingabeLabel[7] = lblEingabe8;
      CounterLabel[0] = lblCounter1;
      CounterLabel[1] = lblCounter2;
      CounterLabel[2] = lblCounter3;
      CounterLabel[3] = lblCounter4;
      CounterLabel[4] = lblCounter5;
      CounterLabel[5] = lblCounter6;
      CounterLabel[6] = lblCounter7;
      CounterLabel[7] = lblCounter8;
      // Makes the control 210 high, which cuts off the device-data label (top at 215) until
      // ShowAll is set to true.
      ShowAll = false;
    }

    [Description("Zulassen der Betätigung der M-Ausgänge")]
    [Category("Verhalten")]
    public Boolean AllowInteract
    {
      get {  return FAllowInteract; }
      set { FAllowInteract = value; }
    }

    [Description("Anzeige Interface Daten")]
    [Category("Layout")]
    public Boolean ShowAll
    {
      get { return FShowAll; }
      // 265 is enough to show the device-data label, which ends at 215 + 36 = 251.
      set { FShowAll = value; if (FShowAll)  Height = 265; else Height = 210; }
    }

    [Description("Position der Extension am Interface")]
    [Category("Verhalten")]
    public int ExtensionNr
    {
      get { return FExtensionNr; }
      // Each extension owns a block of eight input/output bits. For example, ExtensionNr 2 gives
      // FBitOffset 16, so the panel shows bits 16 to 23 and counters 17 to 24.
      set { FExtensionNr = value; FBitOffset = FExtensionNr * 8; }
    }

    public void Start(FishFace ft)
    {
      this.ft = ft;
      DeviceData dd = ft.ActDevice;
      // Renders as "Name (Type/SerialNr) vFirmware".
      lblIFDaten.Text = String.Format("{0} ({1}/{2}) v{3}", 
        dd.Name, dd.Type, dd.SerialNr, dd.Firmware);
      tmrPanel.Enabled = true;
    }

    public void Stop()
    {
      tmrPanel.Enabled = false;
      ft.Pause(111);
    }

    #region Timer

    private void tmrPanel_Tick(object sender, EventArgs e)
    {
      try 
      {
        // Returns the whole input word; the loop below picks out this block's bits with
        // FBitOffset.
        int inp = ft.GetInputs();
        int outp = ft.Outputs;
        lblReady.BackColor = Color.Green;
        // Each block reads its own analog input: AX on the master (0), AXS1 to AXS3 on extensions
        // 1 to 3. For any other number, the label keeps its last text.
        switch (FExtensionNr)
        {
          case 0:
            lblAnalogAX.Text = ft.GetAnalog(Inp.AX).ToString();
            break;
          case 1:
            lblAnalogAX.Text = ft.GetAnalog(Inp.AXS1).ToString();
            break;
          case 2:
            lblAnalogAX.Text = ft.GetAnalog(Inp.AXS2).ToString();
            break;
          case 3:
            lblAnalogAX.Text = ft.GetAnalog(Inp.AXS3).ToString();
            break;
        }
        for (int l=0;l<8;l++)
        {
          // Example: with FBitOffset 8 and l = 2, the mask is 1 << 10 = 1024, which is the third
          // input of extension 1.
          if ((inp & (1 <<(l + FBitOffset))) != 0)
            EingabeLabel[l].BackColor = Color.Green;        
          else
            EingabeLabel[l].BackColor = Color.LightGray;
          if ((outp & (1 << (l + FBitOffset))) != 0)
            AusgabeLabel[l].BackColor = Color.Green;        
          else
            AusgabeLabel[l].BackColor = Color.LightGray;
          // Counter numbers start at 1, hence the +1. For example, the master's l = 0 reads
          // counter 1.
          CounterLabel[l].Text = ft.GetCounter(l + FBitOffset + 1).ToString();
        }
      }
      catch (FishFaceException)
      {
        // Labels already updated in this tick keep their new values. The next successful tick
        // turns the marker green again.
        lblReady.BackColor = Color.Red;
      }
    }

    #endregion

    #region Motoren einstellen

    private void lblDrehDown(object sender, MouseEventArgs e)
    {
      // AllowInteract defaults to false, so motor control stays off until a host enables it.
      if (!FAllowInteract)
        return;
      Label lbl = (Label)sender;
      // The Tag holds the channel number 1 to 8 as text.
      int i = Convert.ToInt32(lbl.Tag);
      // Two direction labels share each motor. Odd tags run direction 1 and even tags direction 2.
      // Example: tag 6 gives m = 3 and (5 % 2) = 1, so direction 2. With ExtensionNr 1 this
      // becomes SetMotor(7, 2), because each block holds four motors.
      int m = (i-1)/2 + 1;
      ft.SetMotor(m + FExtensionNr * 4, (((i-1)%2)==0)?1:2);
      lbl.BackColor = Color.Green;
      // Latching here makes the matching MouseUp return early, so the motor keeps running after
      // release.
      if (e.Button == MouseButtons.Right)
        MotorDauer[m-1] = true;
    }

    private void lblDrehUp(object sender, MouseEventArgs e)
    {
      if (!FAllowInteract)
        return;
      Label lbl = (Label)sender;
      int i = Convert.ToInt32(lbl.Tag);
      int m = (i-1)/2 + 1;
      // A latched motor can only be stopped through lblMotorClick.
      if (MotorDauer[m - 1])
        return;
      ft.SetMotor(m + FExtensionNr * 4, 0);
      // This Gray lasts only until the next tick, which recolours every output label from the
      // actual output state.
      lbl.BackColor = Color.Gray;
    }

    private void lblMotorClick(object sender, EventArgs e)
    {
      if (!FAllowInteract)
        return;
      Label lbl = (Label)sender;
      int m = Convert.ToInt32(lbl.Tag);
      // Clears the latch before stopping, so later presses behave as momentary again. Example: m =
      // 2 resets AusgabeLabel[2] and [3], which are lblDreh3 and lblDreh4.
      MotorDauer[m-1] = false;
      ft.SetMotor(m + FExtensionNr * 4, 0);
      AusgabeLabel[(m - 1) * 2].BackColor = Color.Gray;
      AusgabeLabel[(m - 1) * 2 + 1].BackColor = Color.Gray;      
    }

    #endregion
  }
}
