namespace EVVILIN.MHPPS.InputCoorZD{
public class FormInputGSCoorZD:FormBase{public FormInputGSCoorZD(){Text="GS坐标格网";}}
public class FormInputUTMCoorZD:FormBase{public FormInputUTMCoorZD(){Text="UTM坐标格网";}}
public class FormInputBLCoorZD:FormBase{public FormInputBLCoorZD(){Text="BL坐标格网";}}}
namespace EVVILIN.MHPPS.InputCoorZD{
// Gauss-Krüger projection, CGCS2000 ellipsoid, from degrees.
public static class Gauss{public static Point2d Project(double L,double B,double L0){
double a=6378137,f=1/298.257222101,e=2*f-f*f,r=Math.PI/180,b=B*r,s=Math.Sin(b),c=Math.Cos(b),t=s*s/(c*c),n=e/(1-e)*c*c,N=a/Math.Sqrt(1-e*s*s),m=c*(L-L0)*r,
M=a*((1-e/4-3*e*e/64-5*e*e*e/256)*b-(3*e/8+3*e*e/32+45*e*e*e/1024)*Math.Sin(2*b)+(15*e*e/256+45*e*e*e/1024)*Math.Sin(4*b)-35*e*e*e/3072*Math.Sin(6*b));
return new Point2d(500000+N*(m+m*m*m/6*(1-t+n)+Math.Pow(m,5)/120*(5-18*t+t*t+14*n-58*n*t)),M+N*s/c*(m*m/2+Math.Pow(m,4)/24*(5-t+9*n+4*n*n)+Math.Pow(m,6)/720*(61-58*t+t*t)));}}}
