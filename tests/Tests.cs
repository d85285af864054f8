using System.Collections.Generic;using System.IO;using System.Linq;using System.Windows.Forms;using Xunit;using Autodesk.AutoCAD.DatabaseServices;using Autodesk.AutoCAD.Geometry;using EVVILIN.MHPPS.Radar_Input;using EVVILIN.MHPPS;using EVVILIN.MHPPS.License;
using Cad=Autodesk.AutoCAD.ApplicationServices.Application;
[assembly:CollectionBehavior(DisableTestParallelization=true)]
public class Base{
protected StringWriter Out=new();
public Base(){System.Console.SetOut(Out);Cad.DocumentManager.Add("");GlobalPath.MainPath=typeof(MHPPS_Ini).Assembly.Location;}
protected static string Write(string text){var f=Path.GetTempFileName();File.WriteAllText(f,text);return f;}
protected static List<Entity> On(string layer){var l=new List<Entity>();CadUtility.ForEach(layer,l.Add);return l;}
protected static Polyline Line(string layer="探测线"){var p=new Polyline();p.AddVertexAt(0,new Point2d(0,0),0,0,0);p.AddVertexAt(1,new Point2d(3,4),0,0,0);CadUtility.AddEntity(p,layer,"L1","0");return p;}
protected static void Answer(object line)=>System.Console.SetIn(new StringReader(line+"\n"));
protected static string[] X(Entity e)=>CadUtility.GetXData(e);}
public class Start:Base{
[Fact]public void Initialize(){new MHPPS_Ini().Initialize();Assert.Equal("道路地下病害体信息处理系统",Cad.MainWindow.Text);
var log=File.ReadAllText(GlobalPath.SystemPath+@"\log.txt");Assert.Contains("开始获取",log);Assert.Contains("连接成功",log);Assert.NotNull(GlobalVar.SysDbConn);
Assert.Contains(Application.OpenForms.Cast<Form>(),f=>f is FormStart);}
[Fact]public void IniMissingKey()=>Assert.Equal("",new RWIniFile(GlobalPath.SystemPath+@"\system.ini").IniReadValue("启始窗体","X"));
[Fact]public void Unregistered()=>Assert.False(new MHPPS_Command().IsRegisted());
[Fact]public void WrongCode(){new FormRegister().Register("0");Assert.EndsWith("注册码错误",Out.ToString());Assert.False(RegisterCheck.IsRegister());}
[Fact]public void RequestFile(){var f=Path.GetTempFileName();new FormRegisterFile().Write(f);Assert.Equal(RegisterCheck.GetMachineCode(),File.ReadAllText(f));}}
public class Input:Base{
[Fact]public void Lines(){new FormInputLine().Draw(Write("L1,0,0\nL2,5,5\n\nL1,3,4"));var l=On("探测线");Assert.Equal(2,l.Count);Assert.Equal(new Point2d(3,4),((Polyline)l[0]).GetPoint2dAt(1));Assert.Equal(new[]{"L1","0"},X(l[0]));}
[Fact]public void Diseases(){new FormInputDiseasePolygon().Draw(Write("D1,0,0\nD1,1,0\nD1,1,1\nD2,5,5"));var d=On("病害体");var p=(Polyline)d[0];Assert.True(p.Closed);Assert.Equal(3,p.NumberOfVertices);Assert.Equal(new[]{"D2"},X(d[1]));}
[Fact]public void Points(){new FormInputPoint().Draw(Write("P1,1,2,3,1.5\nP2,4,5,6,2"));var t=(DBText)On("测点")[1];Assert.Equal(new Point3d(4,5,6),t.Position);Assert.Equal("P2",t.TextString);Assert.Equal(new[]{"P2","2"},X(t));}
[Fact]public void BadInput(){new FormInputLine().Draw("");new FormInputLine().Draw(Write("L1,0,x"));Assert.Empty(On("探测线"));}}
public class Xdata:Base{
[Fact]public void PickAndSave(){var p=Line();Answer(p.Handle);var f=new FormProcessXdata();f.Load(CadUtility.Pick(""));f.Save(new[]{"L2","7"});Assert.Equal(new[]{"L2","7"},X(p));}
[Fact]public void KeptForm(){FormProcessXdata f=null;var g=new GetGeoRadarXdata();g.LoadFormProcessXdata(ref f);var first=f;g.LoadFormProcessXdata(ref f);Assert.Same(first,f);f.Dispose();g.LoadFormProcessXdata(ref f);Assert.NotSame(first,f);f.Dispose();}
[Fact]public void ModifyLine(){var p=Line();Answer(p.Handle);var f=new FormModiftServeyLine();f.Pick();f.Save("L9","x");Assert.Equal(new[]{"L1","0"},X(p));f.Save("L9","12");Assert.Equal(new[]{"L9","12"},X(p));}
[Fact]public void ModifyRefusesOtherLayer(){var p=Line("病害体");Answer(p.Handle);var f=new FormModifyXData();f.Pick();f.Save("L9","1");Assert.Equal(new[]{"L1","0"},X(p));}
[Fact]public void Check(){Line();var bad=Line("测点");CadUtility.SetXData(bad,"P1","");var q=new Polyline();CadUtility.AddEntity(q,"病害体");Assert.Equal(new[]{q.ObjectId,bad.ObjectId},new FormCheckXdata().Found);}}
public class ServeyLine:Base{
[Fact]public void ReWrite(){var p=Line();Answer(p.Handle);new FormReWriteServeyLine_MIRA().ReWrite(Write("1 d t 30 N 117 E 9 M 1\n\n2 d t 30.001 N 117.001 E 9 M 1\n3 d t 30.002 N 117 E 9 M 1"),"117","100");
Assert.Equal(3,p.NumberOfVertices);Assert.Equal(500000,p.GetPoint2dAt(0).X,3);Assert.Equal(3320113.4,p.GetPoint2dAt(0).Y,1);Assert.Equal(new[]{"L1","100"},X(p));Assert.EndsWith("终点桩号:"+(100+p.Length),Out.ToString());}
[Fact]public void Offset(){Line();var p=Line();var f=new FormRadarServeyLineOffset();f.Offset("x","1");f.Offset("1","-1");Assert.Equal(new Point2d(4,3),p.GetPoint2dAt(1));Assert.EndsWith("已偏移探测线:2",Out.ToString());}
[Fact]public void Export(){Line();var f=Path.GetTempFileName();new FormOutputRadarXData().Output(f);Assert.Equal("L1,0,5,0,0,3,4",File.ReadAllText(f).Trim());}}
