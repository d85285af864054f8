// Plain stand-in of AutoCAD and its .NET API, not the real program: an in-memory drawing, only the members
// the add-in calls, and a host Main running typed commands.
using System;using System.Collections;using System.Collections.Generic;using System.Linq;using System.Reflection;using System.Threading;using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;using Autodesk.AutoCAD.DatabaseServices;using Autodesk.AutoCAD.EditorInput;using Autodesk.AutoCAD.Geometry;using Autodesk.AutoCAD.Runtime;
namespace Autodesk.AutoCAD.Runtime{
public interface IExtensionApplication{void Initialize();void Terminate();}
public class CommandMethodAttribute:Attribute{public string GlobalName;public CommandMethodAttribute(string globalName){GlobalName=globalName;}}
public static class SystemObjects{}}
namespace Autodesk.AutoCAD.Geometry{
public struct Point2d{public double X,Y;public Point2d(double x,double y){X=x;Y=y;}public override string ToString()=>$"({X},{Y})";}
public struct Point3d{public double X,Y,Z;public Point3d(double x,double y,double z){X=x;Y=y;Z=z;}public double DistanceTo(Point3d point)=>Math.Sqrt(Math.Pow(X-point.X,2)+Math.Pow(Y-point.Y,2)+Math.Pow(Z-point.Z,2));public override string ToString()=>$"({X},{Y},{Z})";}}
namespace Autodesk.AutoCAD.ApplicationServices{
public static class Application{
public static Form MainWindow=new();public static DocumentCollection DocumentManager=new();
public static DialogResult ShowModalDialog(IntPtr owner,Form formToShow)=>formToShow.ShowDialog();
public static void ShowModelessDialog(IntPtr owner,Form formToShow)=>formToShow.Show();}
public class DocumentCollection{public Document MdiActiveDocument=new();public Document Add(string templateFileName)=>MdiActiveDocument=new();}
public class Document{
internal static Type[] Types;Dictionary<Type,object> commands=new();
public Database Database=new();public Editor Editor;public Document(){Editor=new(Database);}
/// <summary>
/// This stub runs the command at once and treats LIST as a dump of model space, whereas AutoCAD
/// queues the string as command-line input and runs it later.
/// </summary>
public void SendStringToExecute(string command,bool activate,bool wrapUpInactiveDoc,bool echoCommand){
command=command.Trim();
if(command.ToUpper()=="LIST"){foreach(ObjectId id in Database.ModelSpace){var e=(Entity)id.O;Console.WriteLine(string.Join(" ",new object[]{e.GetType().Name,e.Handle,e.Layer,e.XData}.Concat(e.Shape())));}return;}
foreach(var m in Types.SelectMany(t=>t.GetMethods()))if(m.GetCustomAttribute<CommandMethodAttribute>()?.GlobalName.Equals(command,StringComparison.OrdinalIgnoreCase)==true){if(!commands.TryGetValue(m.DeclaringType,out var o))commands[m.DeclaringType]=o=Activator.CreateInstance(m.DeclaringType);m.Invoke(o,null);return;}}}}
namespace Autodesk.AutoCAD.EditorInput{
public enum PromptStatus{Cancel,OK}
public class PromptEntityResult{public PromptStatus Status;public ObjectId ObjectId;}
public class PromptDoubleResult{public PromptStatus Status;public double Value;}
public class Editor{Database db;internal Editor(Database database){db=database;}
public void WriteMessage(string message)=>Console.Write(message);
string Ask(string message){WriteMessage(message);return Console.ReadLine()?.Trim();}
/// <summary>
/// This stub reads an entity handle from the console instead of taking an on-screen pick as AutoCAD
/// does; a handle with no match leaves Status at Cancel.
/// </summary>
public PromptEntityResult GetEntity(string message){var h=Ask(message);var r=new PromptEntityResult();foreach(ObjectId id in db.ModelSpace)if(id.O.Handle.ToString().Equals(h,StringComparison.OrdinalIgnoreCase)){r.Status=PromptStatus.OK;r.ObjectId=id;}return r;}
public PromptDoubleResult GetDouble(string message){var r=new PromptDoubleResult();if(double.TryParse(Ask(message),out r.Value))r.Status=PromptStatus.OK;return r;}}}
namespace Autodesk.AutoCAD.DatabaseServices{
public enum OpenMode{ForRead,ForWrite}
public enum HatchPatternType{PreDefined=1}
public enum HatchLoopTypes{Outermost=16}
public struct Handle{public long Value;public override string ToString()=>Value.ToString("X");}
public struct ObjectId{internal DBObject O;public static readonly ObjectId Null;public bool IsNull=>O==null;}
/// <summary>
/// The type code is dropped here, unlike AutoCAD, whose TypedValue keeps it as TypeCode.
/// </summary>
public struct TypedValue{public object Value;public TypedValue(int typeCode,object value){Value=value;}}
public class ResultBuffer{TypedValue[] values;public ResultBuffer(params TypedValue[] values){this.values=values;}
public TypedValue[] AsArray()=>values;public override string ToString()=>"["+string.Join(",",values.Select(v=>v.Value))+"]";}
public class ObjectIdCollection:List<ObjectId>{}
public class DBObject{public ObjectId ObjectId;public Handle Handle;public ResultBuffer XData;internal Database Db;
public ResultBuffer GetXDataForApplication(string applicationName)=>XData?.AsArray()[0].Value as string==applicationName?XData:null;}
public class Database{long next=1;public ObjectId BlockTableId,LayerTableId,RegAppTableId;public TransactionManager TransactionManager=new();
public Database(){BlockTableId=Add(new BlockTable());LayerTableId=Add(new LayerTable());RegAppTableId=Add(new RegAppTable());((BlockTable)BlockTableId.O).Add(new BlockTableRecord{Name=BlockTableRecord.ModelSpace});}
internal ObjectId Add(DBObject o){o.Db=this;o.Handle=new Handle{Value=next++};return o.ObjectId=new ObjectId{O=o};}
internal BlockTableRecord ModelSpace=>(BlockTableRecord)((BlockTable)BlockTableId.O)[BlockTableRecord.ModelSpace].O;}
public class TransactionManager{public Transaction StartTransaction()=>new();}
/// <summary>
/// GetObject ignores the open mode, and Commit and Dispose do nothing, so changes persist without
/// Commit; in AutoCAD, disposing an uncommitted transaction aborts it.
/// </summary>
public class Transaction:IDisposable{public DBObject GetObject(ObjectId id,OpenMode mode)=>id.O;public void AddNewlyCreatedDBObject(DBObject obj,bool add){}public void Commit(){}public void Dispose(){}}
public class SymbolTableRecord:DBObject{public string Name;}
public class SymbolTable:DBObject{List<ObjectId> ids=new();
public bool Has(string key)=>!this[key].IsNull;public ObjectId this[string key]=>ids.FirstOrDefault(i=>((SymbolTableRecord)i.O).Name==key);
public ObjectId Add(SymbolTableRecord value){var id=Db.Add(value);ids.Add(id);return id;}}
public class BlockTable:SymbolTable{}public class LayerTable:SymbolTable{}public class RegAppTable:SymbolTable{}
public class LayerTableRecord:SymbolTableRecord{}public class RegAppTableRecord:SymbolTableRecord{}
public class BlockTableRecord:SymbolTableRecord,IEnumerable{public const string ModelSpace="*Model_Space";List<ObjectId> ids=new();
public ObjectId AppendEntity(Entity entity){var id=Db.Add(entity);ids.Add(id);return id;}public IEnumerator GetEnumerator()=>ids.GetEnumerator();}
public class Entity:DBObject{public string Layer="0";internal virtual IEnumerable<object> Shape()=>new object[0];}
public abstract class Curve:Entity{public abstract Point3d GetClosestPointTo(Point3d givenPoint,bool extend);}
public class Polyline:Curve{List<Point2d> p=new();public bool Closed;public int NumberOfVertices=>p.Count;
public void AddVertexAt(int index,Point2d pt,double bulge,double startWidth,double endWidth)=>p.Insert(index,pt);
public Point2d GetPoint2dAt(int index)=>p[index];public void SetPointAt(int index,Point2d pt)=>p[index]=pt;public void RemoveVertexAt(int index)=>p.RemoveAt(index);
IEnumerable<(Point2d a,Point2d b)> Segments()=>Enumerable.Range(0,Closed?p.Count:p.Count-1).Select(i=>(p[i],p[(i+1)%p.Count]));
public double Length=>Segments().Sum(s=>Math.Sqrt(Math.Pow(s.b.X-s.a.X,2)+Math.Pow(s.b.Y-s.a.Y,2)));
/// <summary>
/// The extend flag is ignored here; AutoCAD extends the curve when it is true.
/// </summary>
public override Point3d GetClosestPointTo(Point3d g,bool extend)=>Segments().Select(s=>{double dx=s.b.X-s.a.X,dy=s.b.Y-s.a.Y,t=Math.Max(0,Math.Min(1,((g.X-s.a.X)*dx+(g.Y-s.a.Y)*dy)/(dx*dx+dy*dy)));
return new Point3d(s.a.X+t*dx,s.a.Y+t*dy,0);}).OrderBy(q=>q.DistanceTo(g)).First();
internal override IEnumerable<object> Shape()=>p.Cast<object>();}
public class DBText:Entity{public Point3d Position;public string TextString;public double Height;internal override IEnumerable<object> Shape()=>new object[]{Position,TextString};}
public class Hatch:Entity{public string PatternName;public List<ObjectId> Loops=new();
public void SetHatchPattern(HatchPatternType patternType,string patternName)=>PatternName=patternName;
public void AppendLoop(HatchLoopTypes loopType,ObjectIdCollection dbObjIds)=>Loops.AddRange(dbObjIds);
internal override IEnumerable<object> Shape()=>Loops.Select(i=>(object)i.O.Handle).Prepend(PatternName);}}
static class Host{[STAThread]static void Main(string[] args){
Document.Types=Assembly.LoadFrom(args[0]).GetTypes();var ui=new WindowsFormsSynchronizationContext();
foreach(var t in Document.Types.Where(typeof(IExtensionApplication).IsAssignableFrom))((IExtensionApplication)Activator.CreateInstance(t)).Initialize();
new Thread(()=>{string l;while((l=Console.ReadLine())!=null)ui.Send(_=>Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.SendStringToExecute(l,true,false,false),null);
ui.Send(_=>System.Windows.Forms.Application.Exit(),null);}){IsBackground=true}.Start();System.Windows.Forms.Application.Run();}}
