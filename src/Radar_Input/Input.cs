/*
 * Draws entities from comma-separated files whose first column is a name and whose other columns
 * are numbers. Every field of every row is parsed before drawing, so one bad field cancels the
 * whole file. Subclasses supply only the function that turns rows into entities.
 */
namespace EVVILIN.MHPPS.Radar_Input{
public class FormInput:FormBase{Func<List<string[]>,List<double[]>,int> make;
protected FormInput(string title,Func<List<string[]>,List<double[]>,int> make){this.make=make;Text=title;var f=AddInput("文件");AddButton("绘制",()=>Draw(f.Text));}
public void Draw(string file){if(!Exists(file))return;
var records=CadUtility.ReadCsv(file);var numbers=records.Select(r=>Num(r.Skip(1).ToArray())).ToList();
if(!numbers.Contains(null))CadUtility.Message("已绘制"+make(records,numbers)+"个");}
protected static int Polylines(List<string[]> records,List<double[]> numbers,string layer,bool closed){var names=records.Select(r=>r[0]).Distinct().ToList();
// Rows sharing a name form one polyline, in order of first appearance, with vertices from columns
// 1 and 2 in file order; open lines get "0" as the second value, which the line commands read as
// start station.
foreach(var n in names){var p=new Polyline{Closed=closed};for(int i=0;i<records.Count;i++)if(records[i][0]==n)p.AddVertexAt(p.NumberOfVertices,new(numbers[i][0],numbers[i][1]),0,0,0);
CadUtility.AddEntity(p,layer,closed?new[]{n}:new[]{n,"0"});}return names.Count;}}
public class FormInputLine:FormInput{public FormInputLine():base("绘制探测线",(r,v)=>Polylines(r,v,"探测线",false)){}}
public class FormInputDiseasePolygon:FormInput{public FormInputDiseasePolygon():base("绘制病害区轮廓",(r,v)=>Polylines(r,v,"病害体",true)){}}
public class FormInputPoint:FormInput{public FormInputPoint():base("绘制测点",(r,v)=>{
for(int i=0;i<r.Count;i++)CadUtility.AddEntity(new DBText{Position=new(v[i][0],v[i][1],v[i][2]),TextString=r[i][0]},"测点",r[i][0],r[i][4]);return r.Count;}){}}}
