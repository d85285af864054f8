namespace EVVILIN.MHPPS.Radar_Input{
public class SetHatch2RadarData{public void SetRadarDiseaseHatch(string layer){}}
public class FormLableDisease:FormBase{public FormLableDisease(){Text="标记病害坐标";}}
public class GetPipeInsectDeep{public void GetDeep(){}}
public class FormCheckCorAndJpgLost:FormBase{public FormCheckCorAndJpgLost(){Text="病害与图片检查";}}
public class FormCheckServeyLineAndCor:FormBase{public FormCheckServeyLineAndCor(){Text="探测范围检查";}}}
