/*
 * xUnit tests call the forms' public methods directly against the in-memory AutoCAD host, with
 * console output captured. Prompts are answered by queuing a console line beforehand. The drawing
 * is checked through LIST output, which prints each entity's type, handle, layer, data and shape.
 */
using System.IO;using System.Linq;using System.Windows.Forms;using Xunit;using Autodesk.AutoCAD.DatabaseServices;using EVVILIN.MHPPS;using EVVILIN.MHPPS.License;using EVVILIN.MHPPS.Radar_Input;using EVVILIN.MHPPS.TxtZD;using EVVILIN.MHPPS.InputCoorZD;
using acApp=Autodesk.AutoCAD.ApplicationServices.Application;
[assembly:CollectionBehavior(DisableTestParallelization=true)]
public class Base{
protected StringWriter Out=new();
/// <summary>
/// xUnit builds a new instance for each test, so every test starts with a new empty database whose
/// handles count from 1 again.
/// </summary>
public Base(){System.Console.SetOut(Out);acApp.DocumentManager.Add("");GlobalPath.MainPath=typeof(MHPPS_Ini).Assembly.Location;}
protected static string Write(string text){var f=Path.GetTempFileName();File.WriteAllText(f,text);return f;}
protected string List(){Out.GetStringBuilder().Clear();acApp.DocumentManager.MdiActiveDocument.SendStringToExecute("LIST",true,false,false);return Out.ToString();}
/// <summary>
/// An open line (0,0)-(3,4) of length 5 with data L1 and start 0.
/// </summary>
protected static Polyline Line(string layer="探测线"){var p=new Polyline();p.AddVertexAt(0,new(0,0),0,0,0);p.AddVertexAt(1,new(3,4),0,0,0);CadUtility.AddEntity(p,layer,"L1","0");return p;}
/// <summary>
/// Queues the reply to the next prompt: a handle answers a pick, and a number answers a GetDouble
/// prompt.
/// </summary>
protected static void Answer(object line)=>System.Console.SetIn(new StringReader(line+"\n"));}
public class Start:Base{
[Fact]public void Initialize(){new MHPPS_Ini().Initialize();Assert.Equal("道路地下病害体信息处理系统",acApp.MainWindow.Text);
var log=File.ReadAllText(GlobalPath.SystemPath+@"\log.txt");Assert.Matches("开始获取.*\n.*连接成功",log);Assert.NotNull(GlobalVar.SysDbConn);
Assert.NotEmpty(Application.OpenForms.OfType<FormStart>());}
[Fact]public void IniMissingKey()=>Assert.Equal("",new RWIniFile(GlobalPath.SystemPath+@"\system.ini").IniReadValue("启始窗体","X"));
[Fact]public void Unregistered()=>Assert.False(new MHPPS_Command().IsRegisted());
[Fact]public void WrongCode(){new FormRegister().Register("0");Assert.EndsWith("注册码错误",Out.ToString());Assert.False(RegisterCheck.IsRegister());}
[Fact]public void RequestFile(){var f=Path.GetTempFileName();new FormRegisterFile().Write(f);Assert.Equal(RegisterCheck.GetMachineCode(),File.ReadAllText(f));}}
public class Input:Base{
[Fact]public void Lines(){new FormInputLine().Draw(Write("L1,0,0\nL2,5,5\n\nL1,3,4"));var l=List();Assert.Contains("探测线 [MHPPS,L1,0] (0,0) (3,4)\n",l);Assert.Contains("探测线 [MHPPS,L2,0] (5,5)\n",l);}
[Fact]public void Diseases(){new FormInputDiseasePolygon().Draw(Write("D1,0,0\nD2,5,5\nD1,1,1"));Assert.Contains("病害体 [MHPPS,D1] (0,0) (1,1)\n",List());
CadUtility.ForEach("病害体",e=>Assert.True(((Polyline)e).Closed));}
[Fact]public void Points(){new FormInputPoint().Draw(Write("P1,1,2,3,1.5\nP2,4,5,6,2"));Assert.Contains("测点 [MHPPS,P2,2] (4,5,6) P2\n",List());}
/// <summary>
/// The empty path fails the existence check and "x" fails parsing, so nothing is drawn.
/// </summary>
[Fact]public void BadInput(){new FormInputLine().Draw("");new FormInputLine().Draw(Write("L1,0,x"));Assert.Equal("",List());}}
public class Xdata:Base{
[Fact]public void PickAndSave(){Answer(Line().Handle);var f=new FormProcessXdata();f.LoadEntity(CadUtility.Pick(""));f.Save(new[]{"L2","7"});Assert.Contains("[MHPPS,L2,7]",List());}
[Fact]public void KeptForm(){FormProcessXdata f=null;var g=new GetGeoRadarXdata();g.LoadFormProcessXdata(ref f);var first=f;g.LoadFormProcessXdata(ref f);Assert.Same(first,f);f.Dispose();g.LoadFormProcessXdata(ref f);Assert.NotSame(first,f);}
[Fact]public void ModifyLine(){Answer(Line().Handle);var f=new FormModiftServeyLine();f.Pick();f.Save("L9","12");Assert.Contains("[MHPPS,L9,12]",List());}
/// <summary>
/// The first pick is on 病害体, so PickLine refuses it; the second saves the non-number start "x",
/// which is refused; the data stays unchanged.
/// </summary>
[Fact]public void ModifyRefuses(){Answer(Line("病害体").Handle);var f=new FormModifyXData();f.Pick();f.Save("L9","1");Answer(Line().Handle);f.Pick();f.Save("L9","x");Assert.DoesNotContain("L9",List());}
/// <summary>
/// Layers are scanned as 探测线, 病害体, 测点, so the outline without data comes before the point with an
/// empty value.
/// </summary>
[Fact]public void Check(){Line();var bad=Line("测点");CadUtility.SetXData(bad,"P1","");var q=new Polyline();CadUtility.AddEntity(q,"病害体");Assert.Equal(new[]{q.ObjectId,bad.ObjectId},new FormCheckXdata().Found);}}
public class ServeyLine:Base{
[Fact]public void ReWrite(){var p=Line();Answer(p.Handle);new FormReWriteServeyLine_MIRA().ReWrite(Write("1 d t 30 N 117 E 9 M 1\n\n2 d t 30.001 N 117.001 E 9 M 1\n3 d t 30.002 N 117 E 9 M 1"),"117","100");
// The first point lies on the central meridian, so its easting is exactly 500000 and its northing
// is the meridian arc at 30 degrees.
Assert.EndsWith("终点桩号:"+(100+p.Length),Out.ToString());Assert.Matches(@"\[MHPPS,L1,100\] \(500000,3320113.39\d*\) \(\S+\) \(\S+\)\n",List());}
[Fact]public void Offset(){Line();Line();var f=new FormRadarServeyLineOffset();f.Offset("x","1");f.Offset("1","-1");Assert.EndsWith("已偏移探测线:2",Out.ToString());Assert.Contains("(1,-1) (4,3)\n",List());}
[Fact]public void Export(){Line();var f=Path.GetTempFileName();new FormOutputRadarXData().Output(f);Assert.Equal("L1,0,5,0,0,3,4",File.ReadAllText(f).Trim());}}
public class Disease:Base{
/// <summary>
/// D1 is centred at (1,1) and D2 at (101,1).
/// </summary>
public Disease()=>new FormInputDiseasePolygon().Draw(Write("D1,0,0\nD1,3,0\nD1,0,3\nD2,100,0\nD2,103,0\nD2,100,3"));
/// <summary>
/// Handles 1–4 are the tables and model space, 5 and 6 the new layer and application, 7 and 8 the
/// outlines D1 and D2, and 9 and A the hatches, so the loop handle 8 shows the hatch of D2.
/// </summary>
[Fact]public void Hatch(){new SetHatch2RadarData().SetRadarDiseaseHatch("病害体");Assert.Contains("Hatch A 病害体 [MHPPS,D2] ANSI31 8\n",List());}
[Fact]public void Label(){new FormLableDisease().Label("x");Assert.DoesNotContain("病害标注",List());new FormLableDisease().Label("1");Assert.EndsWith("病害标注  (101,1,0) D2 X=101.000 Y=1.000\n",List());}
/// <summary>
/// P2 has Z 20 and value 2: height 2 gives 18 and 16, and the rerun with 1 overwrites them with 19
/// and 17.
/// </summary>
[Fact]public void Deep(){new FormInputPoint().Draw(Write("P1,0,0,10,1.5\nP2,1,1,20,2"));Answer(2);new GetPipeInsectDeep().GetDeep();Answer(1);new GetPipeInsectDeep().GetDeep();Assert.Contains("[MHPPS,P2,2,19,17]",List());}
[Fact]public void Jpg(){var d=Directory.CreateDirectory(Path.GetTempPath()+Path.GetRandomFileName()).FullName;File.WriteAllText(d+"/D1.jpg","");File.WriteAllText(d+"/X.jpg","");
new FormCheckCorAndJpgLost().Check(d);Assert.EndsWith("个\n缺少图片:D2\n多余图片:X",Out.ToString());}
/// <summary>
/// The closest point of the line to D2 is (3,4), about 98 away, while D1 lies within 0.2.
/// </summary>
[Fact]public void Range(){Line();Line();new FormCheckServeyLineAndCor().Check("5");Assert.EndsWith("个\n超出范围:D2",Out.ToString());}}
public class Map:Base{
[Fact]public void Frame(){new FormInsertMap().Insert("A","0","0","500");Assert.Matches(@"图框 \[MHPPS,A,500\] \(0,0\) \(250,0\) \(250,250\) \(0,250\)\n.* \(125,255,0\) A\n",List());}
/// <summary>
/// The vertices span x 100–300 and y 100–400, so sheets start at 0 and 250 on both axes and the
/// last one is (250,250).
/// </summary>
[Fact]public void Sheets(){new FormInputLine().Draw(Write("L1,100,100\nL1,300,100\nL2,100,400"));new FormTxtZD().Draw("250");Assert.Matches(@"0.25-0.25\] \(250,250\) \(500,250\) \(500,500\) \(250,500\)\n.* \(375,375,0\) 0.25-0.25\n$",List());}
[Fact]public void Grid(){var f=new FormInputGSCoorZD();f.Draw("0","0","100","50","0");Assert.Equal("",List());f.Draw("0","0","100","50","50");Assert.Contains("[MHPPS,GS,X=50] (50,0) (50,12.5) (50,25) (50,37.5) (50,50)\n",List());}
/// <summary>
/// Longitudes 116–118 give central meridian 117, so L=117 has easting 500000.
/// </summary>
[Fact]public void BLGrid(){new FormInputBLCoorZD().Draw("116","30","118","31","1");Assert.Contains("[MHPPS,BL,L=117] (500000,3320113.39",List());}}
