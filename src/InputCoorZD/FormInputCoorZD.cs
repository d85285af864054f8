/*
 * Draws grid lines between two corners at a fixed interval, tagging each with the grid kind and
 * the value it marks. The BL variant reads degrees and projects every vertex through
 * Gauss.Project; the others keep coordinates as entered.
 */
namespace EVVILIN.MHPPS.InputCoorZD{
public class FormInputCoorZD:FormBase{string kind,xName,yName;
protected FormInputCoorZD(string kind,string xName,string yName){this.kind=kind;this.xName=xName;this.yName=yName;Text=kind+"坐标格网";
var b=new[]{xName+"1",yName+"1",xName+"2",yName+"2","间隔"}.Select(s=>AddInput(s)).ToArray();AddButton("绘制",()=>Draw(b[0].Text,b[1].Text,b[2].Text,b[3].Text,b[4].Text));}
public void Draw(string x1,string y1,string x2,string y2,string interval){var v=Num(x1,y1,x2,y2,interval);if(v==null||!Positive(v[4]))return;
// k=0 draws lines of constant first coordinate and k=1 lines of constant second coordinate; each
// run starts at the first multiple of the interval not below the lower bound, so 0..100 at step 50
// gives 0, 50 and 100.
for(int k=0;k<2;k++)for(double c=Math.Ceiling(v[k]/v[4])*v[4];c<=v[k+2];c+=v[4]){var p=new Polyline();
// Five vertices at quarter steps let a projected line bend; ToXY always receives the first
// coordinate first.
for(int i=0;i<=4;i++){double t=v[1-k]+(v[3-k]-v[1-k])*i/4;p.AddVertexAt(i,k==0?ToXY(c,t,v):ToXY(t,c,v),0,0,0);}CadUtility.AddEntity(p,"坐标格网",kind,(k==0?xName:yName)+"="+c);}}
protected virtual Point2d ToXY(double x,double y,double[] range)=>new(x,y);}
public class FormInputGSCoorZD:FormInputCoorZD{public FormInputGSCoorZD():base("GS","X","Y"){}}
public class FormInputUTMCoorZD:FormInputCoorZD{public FormInputUTMCoorZD():base("UTM","X","Y"){}}
public class FormInputBLCoorZD:FormInputCoorZD{public FormInputBLCoorZD():base("BL","L","B"){}
/// <summary>
/// The central meridian is the multiple of 3 degrees nearest the longitude midpoint: L from 116 to
/// 118 gives Round(234/6)*3 = 117.
/// </summary>
protected override Point2d ToXY(double l,double b,double[] range)=>Gauss.Project(l,b,Math.Round((range[0]+range[2])/6)*3);}
// Gauss-Krüger projection, CGCS2000 ellipsoid, from degrees.
public static class Gauss{public static Point2d Project(double L,double B,double L0){
// e holds the squared eccentricity, t is tan²B, n the second-eccentricity term times cos²B, N the
// prime-vertical radius, m the longitude offset in radians times cos B, and M the meridian arc
// from the equator.
double a=6378137,f=1/298.257222101,e=2*f-f*f,r=Math.PI/180,b=B*r,s=Math.Sin(b),c=Math.Cos(b),t=s*s/(c*c),n=e/(1-e)*c*c,N=a/Math.Sqrt(1-e*s*s),m=c*(L-L0)*r,
M=a*((1-e/4-3*e*e/64-5*e*e*e/256)*b-(3*e/8+3*e*e/32+45*e*e*e/1024)*Math.Sin(2*b)+(15*e*e/256+45*e*e*e/1024)*Math.Sin(4*b)-35*e*e*e/3072*Math.Sin(6*b));
// Easting gets a 500000 m offset and no zone prefix; on the central meridian m is 0, so the result
// is (500000, M).
return new Point2d(500000+N*(m+m*m*m/6*(1-t+n)+Math.Pow(m,5)/120*(5-18*t+t*t+14*n-58*n*t)),M+N*s/c*(m*m/2+Math.Pow(m,4)/24*(5-t+9*n+4*n*n)+Math.Pow(m,6)/720*(61-58*t+t*t)));}}}
