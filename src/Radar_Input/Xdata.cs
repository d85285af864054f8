/*
 * Lets the user view and edit MHPPS data: a free editor with one value per line, a two-field
 * editor for lines on 探测线, and a checker that lists entities whose data is missing or has an empty
 * value. Each editor keeps the picked id, and Save writes nothing until an entity has been picked.
 */
namespace EVVILIN.MHPPS.Radar_Input{
/// <summary>
/// Reuses the caller's form unless it is null or disposed, so repeated calls show one window.
/// </summary>
public class GetGeoRadarXdata{public void LoadFormProcessXdata(ref FormProcessXdata frm){if(frm==null||frm.IsDisposed)frm=new();acApp.ShowModelessDialog(acApp.MainWindow.Handle,frm);}}
public class FormProcessXdata:FormBase{ObjectId id;TextBox box;
public FormProcessXdata(){Text="编辑扩展数据";box=AddInput("扩展数据");box.Multiline=true;box.Height=150;AddButton("拾取",()=>LoadEntity(CadUtility.Pick("\n选择实体:")));AddButton("保存",()=>Save(box.Lines));}
public void LoadEntity(ObjectId id){this.id=id;if(!id.IsNull)CadUtility.Edit(id,e=>box.Lines=CadUtility.GetXData(e));}
public void Save(string[] lines){if(!id.IsNull)CadUtility.Edit(id,e=>CadUtility.SetXData(e,lines));}}
public class FormModifyXData:FormBase{ObjectId id;TextBox name,start;
public FormModifyXData(){Text="修改探测线扩展数据";name=AddInput("测线名");start=AddInput("起点桩号");AddButton("拾取",Pick);AddButton("保存",()=>Save(name.Text,start.Text));}
public void Pick(){id=PickLine();if(!id.IsNull)CadUtility.Edit(id,e=>{var x=CadUtility.GetXData(e);name.Text=x.FirstOrDefault();start.Text=x.Skip(1).FirstOrDefault();});}
/// <summary>
/// Saves only when start parses as a number; name and start then replace all existing data.
/// </summary>
public void Save(string name,string start){if(!id.IsNull&&Num(start)!=null)CadUtility.Edit(id,e=>CadUtility.SetXData(e,name,start));}}
public class FormModiftServeyLine:FormModifyXData{}
public class FormCheckXdata:FormBase{public List<ObjectId> Found=new();ListBox list=new(){Width=400,Height=200};
public FormCheckXdata(){Text="检查与修改";Panel.Controls.Add(list);list.DoubleClick+=(s,e)=>{var f=new FormProcessXdata();f.LoadEntity(Found[list.SelectedIndex]);f.ShowDialog();Check();};Check();}
/// <summary>
/// Found stays index-aligned with the list items, because both are cleared and filled together in
/// layer order 探测线, 病害体, 测点.
/// </summary>
void Check(){Found.Clear();list.Items.Clear();foreach(var l in new[]{"探测线","病害体","测点"})CadUtility.ForEach(l,e=>{var x=CadUtility.GetXData(e);if(x.Length==0||x.Contains("")){Found.Add(e.ObjectId);list.Items.Add($"{e.Handle} {l} {string.Join(",",x)}");}});}}}
