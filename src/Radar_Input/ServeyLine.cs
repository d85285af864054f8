namespace EVVILIN.MHPPS.Radar_Input{
public class FormReWriteServeyLine_MIRA:FormBase{public FormReWriteServeyLine_MIRA(){Text="改写探测线(MIRA)";}}
public class FormReWriteServeyLine_Raptor:FormBase{public FormReWriteServeyLine_Raptor(){Text="改写探测线(Raptor)";}}
public class FormRadarServeyLineOffset:FormBase{public FormRadarServeyLineOffset(){Text="探测线偏移";}}
public class FormOutputRadarXData:FormBase{public FormOutputRadarXData(){Text="数据格式转换";}}}
