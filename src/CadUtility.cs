/*
 * Shared AutoCAD helpers. Each public CadUtility method works on the active document's database in
 * its own transaction and commits it. Entity data is stored as string extended data under the
 * application name MHPPS. FormBase gives the other forms a top-down layout, geometry helpers and
 * input checks that report failures on the command line.
 */
namespace EVVILIN.MHPPS{
public static class CadUtility{
static Database Db=>acApp.DocumentManager.MdiActiveDocument.Database;
static BlockTableRecord ModelSpace(Transaction tr)=>(BlockTableRecord)tr.GetObject(((BlockTable)tr.GetObject(Db.BlockTableId,OpenMode.ForRead))[BlockTableRecord.ModelSpace],OpenMode.ForWrite);
/// <summary>
/// The record is added only when no record of that name exists; otherwise it is dropped, so
/// repeated calls with one layer create that layer once.
/// </summary>
static void Need(Transaction tr,ObjectId tableId,SymbolTableRecord record){var t=(SymbolTable)tr.GetObject(tableId,OpenMode.ForWrite);if(!t.Has(record.Name)){t.Add(record);tr.AddNewlyCreatedDBObject(record,true);}}
public static void AddEntity(Entity ent,string layer,params string[] xdata){using var tr=Db.TransactionManager.StartTransaction();
// MHPPS is registered before SetXData runs below, because extended data may only name a registered
// application.
Need(tr,Db.LayerTableId,new LayerTableRecord{Name=layer});Need(tr,Db.RegAppTableId,new RegAppTableRecord{Name="MHPPS"});
ent.Layer=layer;ModelSpace(tr).AppendEntity(ent);tr.AddNewlyCreatedDBObject(ent,true);if(xdata.Length>0)SetXData(ent,xdata);tr.Commit();}
/// <summary>
/// Ids are copied out first and each entity is then opened in its own transaction, so an action may
/// add entities (as the hatch command does) without altering the collection being walked; entities
/// added this way are not visited.
/// </summary>
public static void ForEach(string layer,Action<Entity> act){List<ObjectId> ids;using(var tr=Db.TransactionManager.StartTransaction())ids=ModelSpace(tr).Cast<ObjectId>().ToList();
foreach(var id in ids)Edit(id,e=>{if(e.Layer==layer)act(e);});}
public static ObjectId Pick(string prompt){var r=acApp.DocumentManager.MdiActiveDocument.Editor.GetEntity(prompt);return r.Status==PromptStatus.OK?r.ObjectId:ObjectId.Null;}
public static void Edit(ObjectId id,Action<Entity> act){using var tr=Db.TransactionManager.StartTransaction();act((Entity)tr.GetObject(id,OpenMode.ForWrite));tr.Commit();}
/// <summary>
/// Skips the leading application-name item and returns the values in order; data set by
/// SetXData(e,"L1","0") reads back as ["L1","0"], and an entity without MHPPS data gives an empty
/// array.
/// </summary>
public static string[] GetXData(Entity ent)=>ent.GetXDataForApplication("MHPPS")?.AsArray().Skip(1).Select(v=>(string)v.Value).ToArray()??new string[0];
/// <summary>
/// Replaces all of the entity's extended data: item 1001 names the application and each value
/// becomes a 1000 string item.
/// </summary>
public static void SetXData(Entity ent,params string[] values)=>ent.XData=new ResultBuffer(values.Select(v=>new TypedValue(1000,v)).Prepend(new TypedValue(1001,"MHPPS")).ToArray());
/// <summary>
/// Blank and whitespace-only lines are dropped and every field is trimmed, so "L1, 3 ,4" yields
/// ["L1","3","4"].
/// </summary>
public static List<string[]> ReadCsv(string file)=>File.ReadAllLines(file).Where(l=>l.Trim()!="").Select(l=>l.Split(',').Select(s=>s.Trim()).ToArray()).ToList();
public static void Message(string message)=>acApp.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n"+message);}
public class FormBase:Form{
protected FlowLayoutPanel Panel=new(){Dock=DockStyle.Fill,FlowDirection=FlowDirection.TopDown};
public FormBase()=>Controls.Add(Panel);
protected TextBox AddInput(string label,string text=""){Panel.Controls.Add(new Label{Text=label});var t=new TextBox{Text=text,Width=260};Panel.Controls.Add(t);return t;}
protected void AddButton(string text,Action click){var b=new Button{Text=text};b.Click+=(s,e)=>click();Panel.Controls.Add(b);}
protected static Polyline Square(double x,double y,double side){var p=new Polyline{Closed=true};foreach(var (i,j) in new[]{(0,0),(1,0),(1,1),(0,1)})p.AddVertexAt(p.NumberOfVertices,new(x+i*side,y+j*side),0,0,0);return p;}
/// <summary>
/// Returns the id only when the picked entity is on layer 探测线; a cancelled pick leaves layer null,
/// so it gets the same message and ObjectId.Null as a wrong layer.
/// </summary>
protected static ObjectId PickLine(){var id=CadUtility.Pick("\n选择探测线:");string layer=null;if(!id.IsNull)CadUtility.Edit(id,e=>layer=e.Layer);if(layer=="探测线")return id;CadUtility.Message("未选择探测线");return ObjectId.Null;}
protected static IEnumerable<Point2d> Vertices(Polyline p)=>Enumerable.Range(0,p.NumberOfVertices).Select(p.GetPoint2dAt);
protected static bool Exists(string file){var e=File.Exists(file);if(!e)CadUtility.Message("文件不存在:"+file);return e;}
protected static bool Positive(double value){if(value<=0)CadUtility.Message("须大于0");return value>0;}
/// <summary>
/// Stops at the first text that does not parse, reports it and returns null, so callers test for
/// null; Num("1","x") prints 不是数字:x.
/// </summary>
protected static double[] Num(params string[] boxes){var v=new double[boxes.Length];for(int i=0;i<v.Length;i++)if(!double.TryParse(boxes[i],out v[i])){CadUtility.Message("不是数字:"+boxes[i]);return null;}return v;}}}
