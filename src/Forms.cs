/*
 * Two start-up windows: a borderless splash that a 2-second timer closes once, and a command list
 * built by reflection from the CommandMethod global names on MHPPS_Command's public methods, where
 * a double-click sends the chosen name plus a newline to the active document.
 */
using System.Reflection;
namespace EVVILIN.MHPPS{
public class SplashScreen:Form{public SplashScreen(){FormBorderStyle=FormBorderStyle.None;StartPosition=FormStartPosition.CenterScreen;
Controls.Add(new Label{Text="道路地下病害体信息处理系统",Dock=DockStyle.Fill,TextAlign=System.Drawing.ContentAlignment.MiddleCenter});
var t=new Timer{Interval=2000,Enabled=true};t.Tick+=(s,e)=>{t.Stop();Close();};}}
public class FormStart:Form{public FormStart(){Text="命令";var list=new ListBox{Dock=DockStyle.Fill};Controls.Add(list);
list.Items.AddRange(typeof(MHPPS_Command).GetMethods().Select(m=>m.GetCustomAttribute<Autodesk.AutoCAD.Runtime.CommandMethodAttribute>()?.GlobalName).Where(n=>n!=null).ToArray());
list.DoubleClick+=(s,e)=>acApp.DocumentManager.MdiActiveDocument.SendStringToExecute(list.SelectedItem+"\n",true,false,false);}}}
