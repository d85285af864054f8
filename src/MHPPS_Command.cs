/*
 * Hooks the plug-in into AutoCAD and exposes its commands. When the assembly loads, MHPPS_Ini
 * changes the main window title, stores the assembly path, opens the system database connection
 * and shows a splash dialog, then shows a start form if system.ini asks for it. MHPPS_Command
 * holds the commands: every one except the two registration commands first checks the license and
 * stops if the copy is not registered. After that check, each command only creates a dialog or
 * helper from the Radar_Input, TxtZD, InputCoorZD or License namespaces and hands control to it,
 * so the real work happens in those classes.
 */
using System;
using System.Windows.Forms;

using acEdit=Autodesk.AutoCAD.EditorInput;
using acDb=Autodesk.AutoCAD.DatabaseServices;
using acGeom=Autodesk.AutoCAD.Geometry;
using acSys=Autodesk.AutoCAD.Runtime.SystemObjects;

namespace EVVILIN.MHPPS{
    /// <summary>
    /// AutoCAD finds this IExtensionApplication when it loads the assembly and calls Initialize
    /// once, before any command runs.
    /// </summary>
    public class MHPPS_Ini:Autodesk.AutoCAD.Runtime.IExtensionApplication
    {
        /// <summary>
        /// The steps run in a fixed order inside one try block, so the first step that throws skips
        /// all later ones. For example, if the database connection fails, neither the splash screen
        /// nor the start form appears.
        /// </summary>
        public void Initialize()
        {
            try
            {
                acApp.MainWindow.Text =  "道路地下病害体信息处理系统";
                // Location is the full path of the loaded DLL file, including the file name, not
                // only the folder that holds it.
                GlobalPath.MainPath = System.Reflection.Assembly.GetExecutingAssembly().Location;

                GlobalUtility.WriteInLog("开始获取与SystemTable.mdb的连接...");
                // The connection is kept in a shared static field so code outside this class can
                // use it later; this class never reads it again.
                GlobalVar.SysDbConn=GlobalUtility.GetSysDbConnection();
                GlobalUtility.WriteInLog("系统数据库连接成功!");


                SplashScreen screen = new SplashScreen();
                // ShowModalDialog blocks until the splash is closed, so the ini file is read only
                // after the user dismisses it.
                acApp.ShowModalDialog(acApp.MainWindow.Handle, screen);

                string iniFileName= GlobalPath.SystemPath + @"\system.ini";
                RWIniFile rwInifile = new RWIniFile(iniFileName);
                string visual = rwInifile.IniReadValue("启始窗体","Visual");
                // ToUpper makes the test case-insensitive: "true" and "True" both show the start
                // form, while any other value, including an empty one, leaves it hidden.
                if (visual.ToUpper()=="TRUE")
                {
                    FormStart frm = new FormStart();
                    // The start form is modeless, so Initialize returns and AutoCAD stays usable
                    // while the form is open.
                    acApp.ShowModelessDialog(acApp.MainWindow.Handle,frm);
                }
            }

            catch (System.Exception ex)
            {
                // The full exception text, including the stack trace, goes to the log; the user
                // sees only the message.
                GlobalUtility.WriteInLog(ex.ToString());
                MessageBox.Show(ex.Message);
            }
          
            
        }
        public void Terminate()
        {
        }


    }

    /// <summary>
    /// Because the command methods are instance methods, AutoCAD creates one instance of this class
    /// per document. Instance state such as processXdata therefore lasts between commands within a
    /// single drawing.
    /// </summary>
    public class MHPPS_Command
    {

        /// <summary>
        /// Starts out null. It is passed by ref to LoadFormProcessXdata, which can store a form in
        /// it so that later runs of MHGRPS_EditorXdata in the same document receive the same
        /// reference.
        /// </summary>
        Radar_Input.FormProcessXdata processXdata = null;
        #region   //检查是否注册
        /// <summary>
        /// Simply forwards the result of License.RegisterCheck.IsRegister(). Each drawing command
        /// calls it first and, on false, calls GlobalUtility.ShouldRegister and returns before
        /// creating any form.
        /// </summary>
        public   bool IsRegisted()
        {

            if (License.RegisterCheck.IsRegister())
                return true;
            return false;

        }

        #endregion
        #region 命令
        #region     //绘制线状探测成果
        /// <summary>
        /// The string in the attribute is what the user types at the command line; the method name
        /// is not used for that.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_DarwRdLine")]
        public  void MHGRPS_DarwRdLine()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            EVVILIN.MHPPS.Radar_Input.FormInputLine frm = new EVVILIN.MHPPS.Radar_Input.FormInputLine();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion

        #region   //绘制病害区轮廓
        /// <summary>
        /// Here the command name (…DarwRDiseasePolygon) differs from the method name
        /// (…DarwRdDiseasePolygon), so users must type the attribute's spelling.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_DarwRDiseasePolygon")]
        public  void MHGRPS_DarwRdDiseasePolygon()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            EVVILIN.MHPPS.Radar_Input.FormInputDiseasePolygon frm = new EVVILIN.MHPPS.Radar_Input.FormInputDiseasePolygon();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion

        #region    //绘制测点
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_DarwRdTestPoint")]
        public  void MHGRPS_DarwRdTestPoint()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            EVVILIN.MHPPS.Radar_Input.FormInputPoint frm = new EVVILIN.MHPPS.Radar_Input.FormInputPoint();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion

        #region  //编辑扩展数据
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_EditorXdata")]
        public  void MHGRPS_EditorXdata()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            EVVILIN.MHPPS.Radar_Input.GetGeoRadarXdata editDataFrm = new EVVILIN.MHPPS.Radar_Input.GetGeoRadarXdata();
            // Unlike the other commands, this one shows no dialog itself. Control passes to
            // GetGeoRadarXdata, which gets the shared field by reference.
            editDataFrm.LoadFormProcessXdata(ref processXdata);
        }
        #endregion

        #region         //检查与修改探测成果扩展数据
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_CheckXdata")]
        public  void MHGRPS_CheckXdata()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }
            EVVILIN.MHPPS.Radar_Input.FormCheckXdata frmCheckData = new EVVILIN.MHPPS.Radar_Input.FormCheckXdata();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frmCheckData);
        }
        #endregion


        #region //计算管线内底绝对高程与地面绝对高程
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_GetPipeDeep")]
        public  void MHGRPS_GetPipeDeep()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            EVVILIN.MHPPS.Radar_Input.GetPipeInsectDeep pid =
                new EVVILIN.MHPPS.Radar_Input.GetPipeInsectDeep();
             // No dialog is shown; GetDeep runs straight away after the license check.
             pid.GetDeep();
        }
        #endregion

        #region   //填充病害
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_GetHatch")]
        public  void MHGRPS_GetHatch()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            EVVILIN.MHPPS.Radar_Input.SetHatch2RadarData sh = 
                new EVVILIN.MHPPS.Radar_Input.SetHatch2RadarData();
            // The hatch helper is called directly with a fixed name argument, so the user chooses
            // no options for this command.
            sh.SetRadarDiseaseHatch("病害体");
        }
        #endregion 

        #region //标记病害坐标
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_LableDisease")]
        public  void MHGRPS_LableDisease()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            Radar_Input.FormLableDisease frm = new Radar_Input.FormLableDisease();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion

        #region //数据格式转换
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_WriteRdLine")]
        public  void MHGRPS_WriteRdLine()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            Radar_Input.FormOutputRadarXData frm = new Radar_Input.FormOutputRadarXData();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion


        #region  //插入图框
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_InsertMap")]
        public  void MHGRPS_InsertMap()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            EVVILIN.MHPPS.Radar_Input.FormInsertMap frm = new EVVILIN.MHPPS.Radar_Input.FormInsertMap();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion

        #region //图幅面接合
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_TxtZD")]
        public  void MHGRPS_TxtZD()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            // TxtZD and InputCoorZD are sibling namespaces of Radar_Input under EVVILIN.MHPPS,
            // which is why the short names work here.
            TxtZD.FormTxtZD frm = new EVVILIN.MHPPS.TxtZD.FormTxtZD();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion  

        #region //绘制大地坐标系坐标格网并添加扩展数据
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_InputGSCoorZD")]
        public  void MHGRPS_InputGSCoorZD()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            InputCoorZD.FormInputGSCoorZD frm = new EVVILIN.MHPPS.InputCoorZD.FormInputGSCoorZD();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion

        #region  //绘制UTM坐标格网并添加扩展数据
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_InputUTMCoorZD")]
        public  void MHGRPS_InputUTMCoorZD()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            InputCoorZD.FormInputUTMCoorZD frm = new EVVILIN.MHPPS.InputCoorZD.FormInputUTMCoorZD();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion

        #region  //绘制BL坐标格网并添加扩展数据
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_InputBLCoorZD")]
        public  void MHGRPS_InputBLCoorZD()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            InputCoorZD.FormInputBLCoorZD frm = new EVVILIN.MHPPS.InputCoorZD.FormInputBLCoorZD();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion

        #region//修改探测线扩展数据
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_ModifyServeyLine")]
        public  void MHGRPS_ModifyServeyLine()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            Radar_Input.FormModiftServeyLine frm = new Radar_Input.FormModiftServeyLine();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion

        #region//修改探测线扩展数据并改变探测线坐标与桩号
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_ReWriteServeyLineMIRA")]
        public  void MHGRPS_ReWriteServeyLineMIRA()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            // The MIRA and Raptor commands share a region label but open different form classes;
            // each command name maps to its own form.
            Radar_Input.FormReWriteServeyLine_MIRA frm = new Radar_Input.FormReWriteServeyLine_MIRA();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion

        #region//修改探测线扩展数据并改变探测线坐标与桩号
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_ReWriteServeyLineRaptor")]
        public  void MHGRPS_ReWriteServeyLineRaptor()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            Radar_Input.FormReWriteServeyLine_Raptor frm = new Radar_Input.FormReWriteServeyLine_Raptor();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion

        #region//探测线偏移
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_RadarServeyLineOffset")]
        public  void MHGRPS_RadarServeyLineOffset()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            Radar_Input.FormRadarServeyLineOffset frm = new Radar_Input.FormRadarServeyLineOffset();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion

        #region//修改探测线扩展数据
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_ModifyServeylineXData")]
        public  void MHGRPS_ModifyServeylineXData()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            Radar_Input.FormModifyXData frm = new Radar_Input.FormModifyXData();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion


        #region  //判断病害与图片是否一致
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_CheckCorAndJpgLost")]
        public  void MHGRPS_CheckCorAndJpgLost()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            Radar_Input.FormCheckCorAndJpgLost frm = new Radar_Input.FormCheckCorAndJpgLost();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion


        #region //判断病害或图片是否在探测范围内
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHGRPS_CheckServeyLineAndCor")]
        public  void MHGRPS_CheckServeyLineAndCor()
        {
            if (!IsRegisted())
            { GlobalUtility.ShouldRegister(); return; }

            Radar_Input.FormCheckServeyLineAndCor frm = new Radar_Input.FormCheckServeyLineAndCor();
            acApp.ShowModalDialog(acApp.MainWindow.Handle, frm);
        }
        #endregion

        #region // 创建注册请求文件
        /// <summary>
        /// This command and MHPPS_Register skip the IsRegisted check, so both can still be used on
        /// an unregistered copy.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHPPS_RegisterFile")]
        public  void MHPPS_RegisterFile()
        {
            try
            {
                License.FormRegisterFile ff = new License.FormRegisterFile();
                // Opened modeless, so the command ends at once while the form stays open. The
                // try/catch covers only building and showing the form; exceptions raised later by
                // the form's own event handlers are not caught here.
                acApp.ShowModelessDialog(acApp.MainWindow.Handle, ff);
            }

            catch (System.Exception ex)
            {
                GlobalUtility.WriteInLog("创建注册信息文件的时候产生异常:" + ex.ToString());
                MessageBox.Show("创建注册信息文件的时候产生异常:" + ex.Message);
            }
        }

        #endregion

        #region//注册
        [Autodesk.AutoCAD.Runtime.CommandMethod("MHPPS_Register")]
        public  void MHPPS_Register()
        {
            try
            {
                License.FormRegister frr = new License.FormRegister();
                acApp.ShowModelessDialog(acApp.MainWindow.Handle, frr);
            }
            catch (System.Exception ex)
            {
                // The log gets the full exception text and the message box only the message, both
                // with the same prefix, the same way Initialize reports errors.
                GlobalUtility.WriteInLog("注册时产生异常:" + ex.ToString());
                MessageBox.Show("注册时产生异常:" + ex.Message);
            }
        }

        #endregion

        #endregion

    }
}
