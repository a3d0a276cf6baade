/*
 * Dialog for placing a grid of fixtures. The user sets a count, a spacing and a covered range for
 * each axis, picks one of four wiring layouts by clicking a picture, and toggles Z-type and
 * mirroring. The caller configures it with SetSizeMode, SetMaxSize, SetConfig and SetFillMode
 * before showing it; SetSizeMode should come first because the ValueChanged handlers branch on the
 * mode. btnOk_Click copies the control values into fields, and GetConfig later writes those fields
 * into a CAutoPlaceTube. In mode 0 the range follows count and spacing; in other modes the count
 * follows range and spacing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ledt.Properties;

namespace Led
{
    public partial class autosortwnd : System.Windows.Forms.Form
    {
        /// <summary>
        /// 0 means count and spacing drive the range; any other value fixes the range and derives
        /// the count from the spacing.
        /// </summary>
        private int m_SizeMode;
        /// <summary>
        /// Upper bound applied to all three horizontal spin boxes (and m_maxH to the vertical
        /// ones).
        /// </summary>
        private int m_maxW;
        private int m_maxH;
        /// <summary>
        /// Holds the horizontal fixture count read from tubeW when OK is pressed (m_heigth holds
        /// the vertical count from tubeH).
        /// </summary>
        private int m_width;
        private int m_heigth;
        private int m_GridW;
        private int m_GridH;
        private int m_SizeW;
        private int m_SizeH;
        /// <summary>
        /// Flags stored as 1 or 0 by btnOk_Click from the Z-type, mirror, port and controller check
        /// boxes.
        /// </summary>
        private int m_zType;
        private int m_convert;
        private int m_fillsub;
        private int m_fillsys;
        /// <summary>
        /// Selected wiring layout, 1 to 4, matching pica to picd.
        /// </summary>
        private int m_LampMode = 1;


        public autosortwnd()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // These assignments fire the ValueChanged handlers while m_SizeMode is still 0, so the
            // range is recomputed; the explicit 4 and 3 below equal (4-1)*1+1 and (3-1)*1+1.
            tubeW.Value = 4;
            tubeH.Value = 3;
            gridW.Value = 1;
            gridH.Value = 1;
            sizeW.Value = 4;
            sizeH.Value = 3;
            tubeW.Minimum = 1;
            tubeH.Minimum = 1;
            gridW.Minimum = 1;
            gridH.Minimum = 1;
            sizeW.Minimum = 1;
            sizeH.Minimum = 1;
            // The sunken border marks the selected layout and must agree with m_LampMode.
            pica.BorderStyle = BorderStyle.Fixed3D;
            picb.BorderStyle = BorderStyle.None;
            picc.BorderStyle = BorderStyle.None;
            picd.BorderStyle = BorderStyle.None;
            m_LampMode = 1;

        }

        /**接口部分*/
        public int SetSizeMode(int mode)
        {
            // Stored first so that the enable state below and every later ValueChanged handler see
            // the new mode.
            m_SizeMode = mode;

            if (m_SizeMode == 0)
            {
                // In mode 0 the range boxes only display the value computed from count and
                // spacing.
                sizeW.Enabled = false;
                sizeH.Enabled = false;
            }
            else
            {
                // Outside mode 0 only the spacing boxes stay editable; changing them recomputes
                // the count from the fixed range.
                tubeW.Enabled = false;
                tubeH.Enabled = false;
                sizeW.Enabled = false;
                sizeH.Enabled = false;
            }

            return 0;
        }

        public int SetMaxSize(System.Drawing.Point maxSize)
        {
            // X bounds the horizontal boxes and Y the vertical ones. Call this before SetConfig,
            // because assigning a NumericUpDown Value above its Maximum throws.
            m_maxW = maxSize.X;
            m_maxH = maxSize.Y;

            tubeW.Maximum = m_maxW;
            tubeH.Maximum = m_maxH;

            gridW.Maximum = m_maxW;
            gridH.Maximum = m_maxH;

            sizeW.Maximum = m_maxW;
            sizeH.Maximum = m_maxH;

            return 0;
        }

        public int SetConfig(CAutoPlaceTube autoGen)
        {
            // In mode 0 each assignment here recomputes the range. Outside mode 0 the spacing
            // assignments recompute the count, for example range 7 with spacing 2 gives (7-1)/2+1
            // = 4.
            tubeW.Value = autoGen.m_TubeW;
            tubeH.Value = autoGen.m_TubeH;
            gridW.Value = autoGen.m_GridW;
            gridH.Value = autoGen.m_GridH;
            // The range is assigned after count and spacing because in mode 0 their handlers
            // overwrite it with a derived value.
            sizeW.Value = autoGen.width;
            sizeH.Value = autoGen.height;
            // Outside mode 0 the spacing handlers derived the counts from the old range, so they
            // are set again now that the range is in place.
            tubeW.Value = autoGen.m_TubeW;
            tubeH.Value = autoGen.m_TubeH;

            return 0;
        }

        public int SetFillMode(int mode)
        {
            // Both boxes are cleared on every call, so earlier choices never carry over.
            PortAll.Checked = false;
            ControlAll.Checked = false;

            // Mode 0 lets the user choose both options; any other mode disables them, so GetConfig
            // writes 0 for both.
            if (mode == 0)
            {
                PortAll.Enabled = true;
                ControlAll.Enabled = true;
            }
            else
            {
                PortAll.Enabled = false;
                ControlAll.Enabled = false;
            }
            return 0;
        }

        public int GetConfig(CAutoPlaceTube autoGen)
        {

            //检测并读取参数
            if (PortAll.Enabled == false)
            {
                // Only PortAll.Enabled is checked, because SetFillMode always enables or disables
                // both boxes together.
                autoGen.Fill_Sub = 0;
                autoGen.Fill_System = 0;
            }
            else
            {
                autoGen.Fill_Sub = m_fillsub;
                autoGen.Fill_System = m_fillsys;
            }

            // Mode 0 passes the counts and spacings; other modes pass only the spacings.
            if (m_SizeMode == 0)
            {
                autoGen.SetTubeNum(m_width, m_heigth, m_GridW, m_GridH);
            }
            else
            {
                autoGen.SetGridSize(m_GridW, m_GridH);
            }
            // All values below come from the fields captured by the last OK press, not from the
            // live controls. If OK was never pressed they are still 0, and the layout is still 1.
            autoGen.S_Z_Mode = m_zType;
           
            // Each layout sets base orientation flags, and mirroring flips L_R_Mode for layouts 1
            // and 2 or U_D_Mode for layouts 3 and 4. For example, layout 2 with mirroring gives
            // H_V 0, U_D 1, L_R 1, and layout 4 with mirroring gives H_V 1, L_R 1, U_D 0.
            switch (m_LampMode)
            {
                case 1:
                    autoGen.H_V_Mode = 0;
                    autoGen.U_D_Mode = 0;
                    autoGen.L_R_Mode = 0;
                    if (m_convert == 1)
                    {
                        autoGen.L_R_Mode = 1 - autoGen.L_R_Mode;
                    }
                    break;
                case 2:
                    autoGen.H_V_Mode = 0;
                    autoGen.U_D_Mode = 1;
                    autoGen.L_R_Mode = 0;
                    if (m_convert == 1)
                    {
                        autoGen.L_R_Mode = 1 - autoGen.L_R_Mode;
                    }
                    break;
                case 3:
                    autoGen.H_V_Mode = 1;
                    autoGen.L_R_Mode = 0;
                    autoGen.U_D_Mode = 1;
                    if (m_convert == 1)
                    {
                        autoGen.U_D_Mode = 1 - autoGen.U_D_Mode;
                    }
                    break;
                case 4:
                    autoGen.H_V_Mode = 1;
                    autoGen.L_R_Mode = 1;
                    autoGen.U_D_Mode = 1;
                    if (m_convert == 1)
                    {
                        autoGen.U_D_Mode = 1 - autoGen.U_D_Mode;
                    }
                    break;
            }
            return 0;
        }

        /// <summary>
        /// 布线方式设置
        /// </summary>
        private void pica_Click(object sender, EventArgs e)
        {
            // Exactly one picture gets the sunken border, and the other three handlers follow the
            // same pattern for their own layout number.
            pica.BorderStyle = BorderStyle.Fixed3D;
            picb.BorderStyle = BorderStyle.None;
            picc.BorderStyle = BorderStyle.None;
            picd.BorderStyle = BorderStyle.None;
            m_LampMode = 1;
        }

        private void picb_Click(object sender, EventArgs e)
        {
            pica.BorderStyle = BorderStyle.None;
            picb.BorderStyle = BorderStyle.Fixed3D;
            picc.BorderStyle = BorderStyle.None;
            picd.BorderStyle = BorderStyle.None;
            m_LampMode = 2;
        }

        private void picc_Click(object sender, EventArgs e)
        {
            pica.BorderStyle = BorderStyle.None;
            picb.BorderStyle = BorderStyle.None;
            picc.BorderStyle = BorderStyle.Fixed3D;
            picd.BorderStyle = BorderStyle.None;
            m_LampMode = 3;
        }

        private void picd_Click(object sender, EventArgs e)
        {
            pica.BorderStyle = BorderStyle.None;
            picb.BorderStyle = BorderStyle.None;
            picc.BorderStyle = BorderStyle.None;
            picd.BorderStyle = BorderStyle.Fixed3D;
            m_LampMode = 4;
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown with ShowDialog.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            //检测并读取参数
            try
            {
                // Each spin box decimal is converted through its string form to int.
                m_width = Convert.ToInt32(tubeW.Value.ToString());
                m_heigth = Convert.ToInt32(tubeH.Value.ToString());
                m_GridW = Convert.ToInt32(gridW.Value.ToString());
                m_GridH = Convert.ToInt32(gridH.Value.ToString());


                if (S_Z_Type.Checked == true)
                {
                    m_zType = 1;
                }
                else
                {
                    m_zType = 0;
                }

                if (Mirrow_En.Checked == true)
                {
                    m_convert = 1;
                }
                else
                {
                    m_convert = 0;
                }

                if (PortAll.Checked == true)
                {
                    m_fillsub = 1;
                }
                else
                {
                    m_fillsub = 0;
                }

                if (ControlAll.Checked == true)
                {
                    m_fillsys = 1;
                }
                else
                {
                    m_fillsys = 0;
                }

            }
            catch (Exception)
            {
                // On a conversion failure the dialog stays open, because DialogResult is not set;
                // fields assigned before the failure keep their new values.
                MessageBox.Show("请输入数值!");
                return;
            }

            // Only reached after every value above has been captured.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void tubeW_ValueChanged(object sender, EventArgs e)
        {
            if (m_SizeMode == 0)
            {
                // Range = (count - 1) * spacing + 1. For example, 4 fixtures at spacing 2 cover 3
                // * 2 + 1 = 7. The shown range is held at sizeW's Maximum, since a Value above it
                // throws.
                sizeW.Value = Math.Min((tubeW.Value - 1) * gridW.Value + 1, sizeW.Maximum);
            }
        }

        private void tubeH_ValueChanged(object sender, EventArgs e)
        {
             if (m_SizeMode == 0)
            {
                // For example, 3 fixtures at spacing 1 cover (3-1)*1+1 = 3, clamped to sizeH's
                // Maximum.
                sizeH.Value = Math.Min((tubeH.Value - 1) * gridH.Value + 1, sizeH.Maximum);
            }
        }

        private void gridW_ValueChanged(object sender, EventArgs e)
        {
            if (m_SizeMode == 0)
            {
                sizeW.Value = Math.Min((tubeW.Value - 1) * gridW.Value + 1, sizeW.Maximum);
            }
            else
            {
                // Integer division counts how many fixtures fit in the fixed range from its first
                // cell, for example range 7 at spacing 3 gives 6/3+1 = 3. The result never exceeds
                // the range, so it stays within tubeW's Maximum.
                tubeW.Value = ((int)sizeW.Value - 1) / (int)gridW.Value + 1;
            }
        }

        private void gridH_ValueChanged(object sender, EventArgs e)
        {
            if (m_SizeMode == 0)
            {
                sizeH.Value = Math.Min((tubeH.Value - 1) * gridH.Value + 1, sizeH.Maximum);
            }
            else
            {
                // Same derivation for the vertical axis, for example range 5 at spacing 2 gives
                // 4/2+1 = 3.
                tubeH.Value = ((int)sizeH.Value - 1) / (int)gridH.Value + 1;
            }
        }

        private void Mirrow_En_CheckedChanged(object sender, EventArgs e)
        {
            // S_Z_Type chooses the Z or S image set and Mirrow_En chooses V or H; only the
            // pictures change, and the selected layout and m_LampMode are kept.
            if (S_Z_Type.Checked == true)
            {
                if (Mirrow_En.Checked == true)
                {
                    pica.Image = global::Ledt.Properties.Resources.Z_V_1;
                    picb.Image = global::Ledt.Properties.Resources.Z_V_2;
                    picc.Image = global::Ledt.Properties.Resources.Z_V_3;
                    picd.Image = global::Ledt.Properties.Resources.Z_V_4;
                }
                else
                {
                    pica.Image = global::Ledt.Properties.Resources.Z_H_1;
                    picb.Image = global::Ledt.Properties.Resources.Z_H_2;
                    picc.Image = global::Ledt.Properties.Resources.Z_H_3;
                    picd.Image = global::Ledt.Properties.Resources.Z_H_4;
                }
            }
            else
            {
                if (Mirrow_En.Checked == true)
                {
                    pica.Image = global::Ledt.Properties.Resources.S_V_1;
                    picb.Image = global::Ledt.Properties.Resources.S_V_2;
                    picc.Image = global::Ledt.Properties.Resources.S_V_3;
                    picd.Image = global::Ledt.Properties.Resources.S_V_4;
                }
                else
                {
                    pica.Image = global::Ledt.Properties.Resources.S_H_1;
                    picb.Image = global::Ledt.Properties.Resources.S_H_2;
                    picc.Image = global::Ledt.Properties.Resources.S_H_3;
                    picd.Image = global::Ledt.Properties.Resources.S_H_4;
                }
            }
            
        }

        private void S_Z_Type_CheckedChanged(object sender, EventArgs e)
        {
            // Same image choice as Mirrow_En_CheckedChanged, so toggling either check box
            // refreshes all four pictures from both flags.
            if (S_Z_Type.Checked == true)
            {
                if (Mirrow_En.Checked == true)
                {
                    pica.Image = global::Ledt.Properties.Resources.Z_V_1;
                    picb.Image = global::Ledt.Properties.Resources.Z_V_2;
                    picc.Image = global::Ledt.Properties.Resources.Z_V_3;
                    picd.Image = global::Ledt.Properties.Resources.Z_V_4;
                }
                else
                {
                    pica.Image = global::Ledt.Properties.Resources.Z_H_1;
                    picb.Image = global::Ledt.Properties.Resources.Z_H_2;
                    picc.Image = global::Ledt.Properties.Resources.Z_H_3;
                    picd.Image = global::Ledt.Properties.Resources.Z_H_4;
                }
            }
            else
            {
                if (Mirrow_En.Checked == true)
                {
                    pica.Image = global::Ledt.Properties.Resources.S_V_1;
                    picb.Image = global::Ledt.Properties.Resources.S_V_2;
                    picc.Image = global::Ledt.Properties.Resources.S_V_3;
                    picd.Image = global::Ledt.Properties.Resources.S_V_4;
                }
                else
                {
                    pica.Image = global::Ledt.Properties.Resources.S_H_1;
                    picb.Image = global::Ledt.Properties.Resources.S_H_2;
                    picc.Image = global::Ledt.Properties.Resources.S_H_3;
                    picd.Image = global::Ledt.Properties.Resources.S_H_4;
                }
            }
        }

    }

}
