/*
 * Commands on disease outlines and measurement points already drawn: hatching, centre labels,
 * point elevations and two checks. Diseases() supplies names and vertex-average centres to the
 * labels and both checks, and the checks print to a text box and the command line.
 */
namespace EVVILIN.MHPPS.Radar_Input{
/// <summary>
/// Only closed polylines are hatched; each hatch goes on the same layer, is bounded by the
/// outline's id and carries a copy of its data.
/// </summary>
public class SetHatch2RadarData{public void SetRadarDiseaseHatch(string layer){int n=0;CadUtility.ForEach(layer,e=>{if(e is Polyline{Closed:true}){var h=new Hatch();h.SetHatchPattern(HatchPatternType.PreDefined,"ANSI31");
h.AppendLoop(HatchLoopTypes.Outermost,new(){e.ObjectId});CadUtility.AddEntity(h,layer,CadUtility.GetXData(e));n++;}});CadUtility.Message("已填充:"+n);}}
public class FormLableDisease:FormBase{public FormLableDisease(){Text="标记病害坐标";var h=AddInput("字高","1");AddButton("标注",()=>Label(h.Text));}
public void Label(string height){var v=Num(height);if(v!=null)foreach(var d in FormCheck.Diseases())CadUtility.AddEntity(new DBText{Position=d.centre,Height=v[0],TextString=$"{d.name} X={d.centre.X:F3} Y={d.centre.Y:F3}"},"病害标注");}}
/// <summary>
/// Ground elevation is the text's Z minus the antenna height, and inner bottom is that minus the
/// second data value; the two results overwrite fields 3 and 4, so with Z 20, value 2 and height 1
/// they become 19 and 17.
/// </summary>
public class GetPipeInsectDeep{public void GetDeep(){var r=acApp.DocumentManager.MdiActiveDocument.Editor.GetDouble("\n天线高度:");if(r.Status==PromptStatus.OK)
CadUtility.ForEach("测点",e=>{var x=CadUtility.GetXData(e);double g=((DBText)e).Position.Z-r.Value,d=g-double.Parse(x[1]);CadUtility.SetXData(e,x[0],x[1],$"{g}",$"{d}");CadUtility.Message($"{x[0]} 地面高程:{g} 内底高程:{d}");});}}
public abstract class FormCheck:FormBase{TextBox list;
protected FormCheck(string title,string label){Text=title;var f=AddInput(label);AddButton("检查",()=>Check(f.Text));list=AddInput("结果");list.Multiline=true;list.Height=200;}
public abstract void Check(string value);
protected void Show(IEnumerable<string> lines){list.Lines=lines.ToArray();foreach(var l in list.Lines)CadUtility.Message(l);}
/// <summary>
/// The centre is the plain average of the vertices at Z 0, so (0,0),(3,0),(0,3) gives (1,1); the
/// name is the first data value, or null.
/// </summary>
internal static List<(string name,Point3d centre)> Diseases(){var d=new List<(string,Point3d)>();CadUtility.ForEach("病害体",e=>{if(e is Polyline p){var v=Vertices(p).ToList();
d.Add((CadUtility.GetXData(e).FirstOrDefault(),new Point3d(v.Average(q=>q.X),v.Average(q=>q.Y),0)));}});return d;}}
public class FormCheckCorAndJpgLost:FormCheck{public FormCheckCorAndJpgLost():base("病害与图片检查","图片文件夹"){}
public override void Check(string folder){if(!Directory.Exists(folder)){CadUtility.Message("文件夹不存在:"+folder);return;}var names=Diseases().Select(d=>d.name).ToList();
var jpg=Directory.GetFiles(folder,"*.jpg").Select(Path.GetFileNameWithoutExtension).ToList();Show(names.Except(jpg).Select(n=>"缺少图片:"+n).Concat(jpg.Except(names).Select(n=>"多余图片:"+n)));}}
public class FormCheckServeyLineAndCor:FormCheck{public FormCheckServeyLineAndCor():base("探测范围检查","范围(米)"){}
public override void Check(string range){var v=Num(range);if(v==null)return;var d=Diseases();var far=d.ToList();
// A disease leaves the list once any line on 探测线 passes within the range of its centre, measured
// to the nearest point on the line itself.
CadUtility.ForEach("探测线",e=>{foreach(var x in d)if(((Curve)e).GetClosestPointTo(x.centre,false).DistanceTo(x.centre)<=v[0])far.Remove(x);});Show(far.Select(x=>"超出范围:"+x.name));}}}
