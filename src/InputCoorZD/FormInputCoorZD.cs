namespace EVVILIN.MHPPS.InputCoorZD{
public class FormInputGSCoorZD:FormBase{public FormInputGSCoorZD(){Text="GS坐标格网";}}
public class FormInputUTMCoorZD:FormBase{public FormInputUTMCoorZD(){Text="UTM坐标格网";}}
public class FormInputBLCoorZD:FormBase{public FormInputBLCoorZD(){Text="BL坐标格网";}}}
