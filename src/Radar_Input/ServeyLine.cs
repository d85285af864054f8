/*
 * Commands on polylines of layer 探测线: one rewrites a picked line from a radar coordinate file, one
 * shifts all lines, and one exports them. A line's second data value is its start station, and its
 * end station is start plus polyline length.
 */
namespace EVVILIN.MHPPS.Radar_Input{
public class FormReWriteServeyLine:FormBase{
protected FormReWriteServeyLine(string radar){Text="改写探测线("+radar+")";var f=AddInput(".cor文件");var m=AddInput("中央子午线");var s=AddInput("起点桩号","0");AddButton("拾取探测线",()=>ReWrite(f.Text,m.Text,s.Text));}
public void ReWrite(string file,string meridian,string start){var v=Num(meridian,start);if(v==null)return;if(!Exists(file))return;
// Only lines with more than six whitespace-separated fields are used: field 3 is latitude, 4 its
// N/S, 5 longitude and 6 its E/W, so "1 d t 30 N 117 E 9 M 1" gives B 30 and L 117.
var points=File.ReadAllLines(file).Select(l=>l.Split(new[]{' ','\t'},StringSplitOptions.RemoveEmptyEntries)).Where(a=>a.Length>6)
.Select(a=>InputCoorZD.Gauss.Project(double.Parse(a[5])*(a[6]=="W"?-1:1),double.Parse(a[3])*(a[4]=="S"?-1:1),v[0])).ToList();
// New points are appended after the old vertices, then the first n are removed, leaving only the
// file points in file order.
var id=PickLine();if(!id.IsNull)CadUtility.Edit(id,e=>{var p=(Polyline)e;int n=p.NumberOfVertices;foreach(var q in points)p.AddVertexAt(p.NumberOfVertices,q,0,0,0);
while(n-->0)p.RemoveVertexAt(0);CadUtility.SetXData(e,CadUtility.GetXData(e).FirstOrDefault(),start);CadUtility.Message("终点桩号:"+(v[1]+p.Length));});}}
public class FormReWriteServeyLine_MIRA:FormReWriteServeyLine{public FormReWriteServeyLine_MIRA():base("MIRA"){}}
public class FormReWriteServeyLine_Raptor:FormReWriteServeyLine{public FormReWriteServeyLine_Raptor():base("Raptor"){}}
public class FormRadarServeyLineOffset:FormBase{public FormRadarServeyLineOffset(){Text="探测线偏移";var x=AddInput("dx");var y=AddInput("dy");AddButton("偏移",()=>Offset(x.Text,y.Text));}
public void Offset(string dx,string dy){var v=Num(dx,dy);if(v==null)return;int n=0;
CadUtility.ForEach("探测线",e=>{var p=(Polyline)e;n++;for(int i=0;i<p.NumberOfVertices;i++){var q=p.GetPoint2dAt(i);p.SetPointAt(i,new Point2d(q.X+v[0],q.Y+v[1]));}});CadUtility.Message("已偏移探测线:"+n);}}
public class FormOutputRadarXData:FormBase{public FormOutputRadarXData(){Text="数据格式转换";var f=AddInput("输出文件");AddButton("输出",()=>Output(f.Text));}
public void Output(string file){if(file==""){CadUtility.Message("请输入输出文件");return;}var lines=new List<string>();
// Each row holds name, start, start+length, first vertex and last vertex; line (0,0)-(3,4) with
// start 0 writes L1,0,5,0,0,3,4.
CadUtility.ForEach("探测线",e=>{var p=(Polyline)e;var x=CadUtility.GetXData(e);double s=double.Parse(x[1]);Point2d a=p.GetPoint2dAt(0),b=p.GetPoint2dAt(p.NumberOfVertices-1);lines.Add(string.Join(",",x[0],s,s+p.Length,a.X,a.Y,b.X,b.Y));});
File.WriteAllLines(file,lines);CadUtility.Message("已输出探测线:"+lines.Count);}}}
