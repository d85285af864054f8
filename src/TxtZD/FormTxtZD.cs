namespace EVVILIN.MHPPS.TxtZD{
public class FormTxtZD:FormBase{public FormTxtZD(){Text="图幅面接合";}}}
