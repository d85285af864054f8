namespace EVVILIN.MHPPS.Radar_Input{
public class FormInputLine:FormBase{public FormInputLine(){Text="绘制探测线";}}
public class FormInputDiseasePolygon:FormBase{public FormInputDiseasePolygon(){Text="绘制病害区轮廓";}}
public class FormInputPoint:FormBase{public FormInputPoint(){Text="绘制测点";}}}
