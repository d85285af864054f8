/*
 * Inserts a square frame of side scale/2 at the given corner, tagged with the name and the scale
 * text, plus a title above it; scale 500 gives side 250 and a title at (x+125, y+255) with height
 * 5.
 */
namespace EVVILIN.MHPPS.Radar_Input{
public class FormInsertMap:FormBase{public FormInsertMap(){Text="插入图框";var n=AddInput("图名");var x=AddInput("左下角x");var y=AddInput("左下角y");var s=AddInput("比例尺","500");AddButton("插入",()=>Insert(n.Text,x.Text,y.Text,s.Text));}
public void Insert(string name,string x,string y,string scale){var v=Num(x,y,scale);if(v==null)return;double a=v[2]/2;
CadUtility.AddEntity(Square(v[0],v[1],a),"图框",name,scale);CadUtility.AddEntity(new DBText{Position=new(v[0]+a/2,v[1]+a*1.02,0),Height=a/50,TextString=name},"图框");}}}
