/*
 * Covers the bounding box of all vertices on 探测线 with square sheets aligned to multiples of the
 * side, each named from its lower-left corner in kilometres, northing first; side 250 and corner
 * (250,250) give 0.25-0.25, labelled at the cell centre.
 */
namespace EVVILIN.MHPPS.TxtZD{
public class FormTxtZD:FormBase{public FormTxtZD(){Text="图幅面接合";var s=AddInput("图幅边长","250");AddButton("接合",()=>Draw(s.Text));}
public void Draw(string side){var v=Num(side);if(v==null||!Positive(v[0]))return;
var pts=new List<Point2d>();CadUtility.ForEach("探测线",e=>pts.AddRange(Vertices((Polyline)e)));if(pts.Count==0){CadUtility.Message("没有探测线");return;}double a=v[0],x1=pts.Max(p=>p.X),y0=Math.Floor(pts.Min(p=>p.Y)/a)*a,y1=pts.Max(p=>p.Y);
for(double x=Math.Floor(pts.Min(p=>p.X)/a)*a;x<=x1;x+=a)for(double y=y0;y<=y1;y+=a){var n=$"{y/1000:F2}-{x/1000:F2}";
CadUtility.AddEntity(Square(x,y,a),"接合表",n);CadUtility.AddEntity(new DBText{Position=new(x+a/2,y+a/2,0),Height=a/20,TextString=n},"接合表");}}}}
