namespace EVVILIN.MHPPS.Radar_Input{
public class FormInsertMap:FormBase{public FormInsertMap(){Text="插入图框";}}}
