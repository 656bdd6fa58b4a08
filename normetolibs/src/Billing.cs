/*
 * Holds one billing code's settings and keeps its per-insurer fees as tagged text in feexml, keyed
 * by insurer id, with key 0 for the default price. setFee writes an insurer's entry through
 * updateXML. getFee and get_default_price read it back through getStrFromXML and getLongFromXML.
 * getBillGroups and getDiags are static parsers for a group list and for up to four diagnosis
 * entries.
 */
namespace normeto.libs
{

public class Billing : CNIcomponent
{   public System.String billid;          //billingcode
    public System.String procid;          //procedure code, null for non Acuchart
    public System.String feexml;
    public System.String description;
    public short t_type;                // Ocular Procedure is a Tech Billing type = 1.
    public bool tax;
    public int time;
    public bool rslip;
    public short group;          //Which Grid group the code goes into.
    public bool optician;
    public bool full_exam;  // optometrist only bills this when there was a full/complete exam
    public bool frame;
    public bool misc;
    public System.String place;
    public System.String types;
    public System.String footer;
    public bool modifiers;
    public System.String diags;
    
    /// <summary>
    /// Placeholder code "XX" with a null procedure code and an empty feexml rather than a null one.
    /// </summary>
    public Billing()
        : this("XX",null,"Unknown Billing Code",0,false,false,0,"",0,false, false, false, false, "","", "", false, "") {
    }
    
    public Billing(System.String billing_code, System.String proc_code, System.String description, short t_type,
        bool tax, bool rslip, int time, System.String feexml, 
        short group, bool optician, bool full_exam, bool frame, bool misc, System.String place,System.String types, System.String footer, bool modifiers, System.String diags) 
    {	billid = billing_code;
        procid = proc_code;
        this.description = description;
        this.t_type = t_type;
        this.feexml = feexml;
        this.tax = tax;
        this.rslip = rslip;
        this.time = time;
        this.group = group;
        this.optician = optician;
        this.full_exam = full_exam;
        this.frame = frame;
        this.misc = misc;
        this.types = types;
        this.place = place;
        this.footer = footer;
        this.modifiers = modifiers;
        this.diags = diags;
    }
    public virtual void setFee(long est, long disc, long pat_resp,
            long over,long over_disc, int insid) {
        // Only disc, over and pat_resp decide the empty case, and est and over_disc are not
        // tested, so est 5000 with the rest zero stores an empty entry for insid.
        if (disc == 0 && over == 0 && pat_resp == 0) {
            feexml = updateXML(feexml,""+insid,"");
        }
        else {
            // Tags a, b, f, d and e hold est, disc, pat_resp, over and over_disc, and getFee
            // returns them in a different order.
            System.String fees =         makexml(est, "a") +
                makexml(disc, "b") +
                makexml(pat_resp, "f") +
                makexml(over, "d") +
                makexml(over_disc, "e");
            feexml = updateXML(feexml,""+insid,fees);
        }
    }
    
    public virtual long[] getFee(int insid) {
        if (feexml == null) {
            long[] l = new long[1];
            l[0] = 0;
            return l;
        }
        // With no closing tag for insid there is no per-insurer entry, so the caller gets a
        // one-element array holding the key 0 default price instead of five values.
        if (feexml.IndexOf("</"+insid+">", System.StringComparison.Ordinal) == -1) {
            long[] l = new long[1];
            l[0] = getLongFromXML(feexml,"0");
            return l;
        }
        
        System.String str =         getStrFromXML(feexml,""+insid);

        long estfee  =         getLongFromXML(str,"a");
        long explain =         getLongFromXML(str,"b");
        long overfee =         getLongFromXML(str,"d");
        long overdis =         getLongFromXML(str,"e");
        long presp =         getLongFromXML(str,"f");
        
        // The order is a, b, d, e, f, which puts patient responsibility last, and callers must
        // check Length, since a length of 1 means only the default price was found.
        long[] result = new long[5];
        result[0] = estfee;
        result[1] = explain;
        result[2] = overfee;
        result[3] = overdis;
        result[4] = presp;
        
        return result;
    }
    
    public virtual long get_default_price() {
        return getLongFromXML(feexml,"0");
    }
    
    /// <summary>
    /// Each entry must be "number,label", and the array is sized to the largest number plus one, so
    /// {"2,Exams","0,Misc"} gives ["Misc", null, "Exams"]. Gaps stay null, a repeated number keeps
    /// the last label, and a missing comma or non-numeric prefix throws.
    /// </summary>
    public static System.String[] getBillGroups(System.String[] groups) {
        int maxgroup =         0;
        for (int i = 0; i < groups.Length; i++) {
            System.String str =             groups[i].Substring(0,groups[i].IndexOf(','));
            int groupnum =             int.Parse(str);
            if (groupnum > maxgroup) maxgroup = groupnum;
        }
        System.String[] garr = new System.String[maxgroup+1];
        for (int i = 0; i < groups.Length; i++) {
            int comma =             groups[i].IndexOf(',');
            System.String str =             groups[i].Substring(0,comma);
            int groupnum =             int.Parse(str);
            garr[groupnum] = groups[i].Substring(comma+1);
        }
        return garr;
    }
    
    public virtual System.String[] getDiags() {
        return getDiags(diags);
    }
    
    /// <summary>
    /// Reads keys 1 to 4 in order and drops null or empty values, so at most four codes come back,
    /// while a null diags throws on Equals instead of returning empty.
    /// </summary>
    public static System.String[] getDiags(System.String diags) {
        if (diags.Equals("")) {
            return new System.String[0];
        }
        
        System.Collections.ArrayList arr = new System.Collections.ArrayList();
        
        for (int i = 1; i < 5; i++) {
            System.String str = getStrFromXML(diags,""+i);
            if (str != null && !str.Equals("")) arr.Add(str);
        }
        
        return (System.String[]) arr.ToArray(typeof(System.String));
    }
}

}
