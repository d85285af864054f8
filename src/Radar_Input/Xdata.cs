namespace EVVILIN.MHPPS.Radar_Input{
public class GetGeoRadarXdata{public void LoadFormProcessXdata(ref FormProcessXdata frm){}}
public class FormProcessXdata:FormBase{public FormProcessXdata(){Text="编辑扩展数据";}}
public class FormModifyXData:FormBase{public FormModifyXData(){Text="修改探测线扩展数据";}}
public class FormModiftServeyLine:FormModifyXData{}
public class FormCheckXdata:FormBase{public FormCheckXdata(){Text="检查与修改";}}}
