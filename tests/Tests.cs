using System.Collections.Generic;using System.IO;using System.Linq;using System.Windows.Forms;using Xunit;using Autodesk.AutoCAD.DatabaseServices;using EVVILIN.MHPPS;using EVVILIN.MHPPS.License;
using Cad=Autodesk.AutoCAD.ApplicationServices.Application;
[assembly:CollectionBehavior(DisableTestParallelization=true)]
public class Base{
protected StringWriter Out=new();
public Base(){System.Console.SetOut(Out);Cad.DocumentManager.Add("");GlobalPath.MainPath=typeof(MHPPS_Ini).Assembly.Location;}
protected static string Write(string text){var f=Path.GetTempFileName();File.WriteAllText(f,text);return f;}
protected static List<Entity> On(string layer){var l=new List<Entity>();CadUtility.ForEach(layer,l.Add);return l;}}
public class Start:Base{
[Fact]public void Initialize(){new MHPPS_Ini().Initialize();Assert.Equal("道路地下病害体信息处理系统",Cad.MainWindow.Text);
var log=File.ReadAllText(GlobalPath.SystemPath+@"\log.txt");Assert.Contains("开始获取",log);Assert.Contains("连接成功",log);Assert.NotNull(GlobalVar.SysDbConn);
Assert.Contains(Application.OpenForms.Cast<Form>(),f=>f is FormStart);}
[Fact]public void IniMissingKey()=>Assert.Equal("",new RWIniFile(GlobalPath.SystemPath+@"\system.ini").IniReadValue("启始窗体","X"));
[Fact]public void Unregistered()=>Assert.False(new MHPPS_Command().IsRegisted());
[Fact]public void WrongCode(){new FormRegister().Register("0");Assert.EndsWith("注册码错误",Out.ToString());Assert.False(RegisterCheck.IsRegister());}
[Fact]public void RequestFile(){var f=Path.GetTempFileName();new FormRegisterFile().Write(f);Assert.Equal(RegisterCheck.GetMachineCode(),File.ReadAllText(f));}}
