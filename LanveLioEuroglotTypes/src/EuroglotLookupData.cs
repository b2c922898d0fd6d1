/*
 * Bundles what a dictionary lookup needs: a lookup number, the items to look up and the active
 * dictionaries. It also carries back the concept count and concept numbers. The two constructors
 * differ only in building a one-item list from a word or taking an item array as given.
 */
#region Using Directives


#endregion

namespace LanveLio.Euroglot.Types {
/// <summary>
/// Class for transporting lookup data to functions which operate with
/// lexical databases.
/// </summary>
public class EuroglotLookupData {
    private uint lookupNumber;
    private LookupItem[] lookupList;
    private string searchWord;
    private ActiveXDBs activedbs;
    private uint concepts;
    private uint[] conceptNrs;

    /// <summary>
    /// Concept results start at zero and an empty array, so readers get no null before a setter
    /// runs.
    /// </summary>
    public EuroglotLookupData(uint lN, string lL, WordTypeID id, ActiveXDBs adbs) {
        lookupNumber = lN;
        lookupList = new LookupItem[1];
        lookupList[0] = new LookupItem(lL, id);
        activedbs = adbs;
        concepts = 0;
        conceptNrs = new uint[0];
    }

    /// <summary>
    /// The array is stored by reference, so later changes by the caller show here.
    /// </summary>
    public EuroglotLookupData(uint lN, LookupItem[] lL, ActiveXDBs adbs) {
        lookupNumber = lN;
        lookupList = lL;
        activedbs = adbs;
        concepts = 0;
        conceptNrs = new uint[0];
    }

    public uint LookupNumber() {
        return lookupNumber;
    }

    public LookupItem[] LookupList() {
        return lookupList;
    }

    public ActiveXDBs ActiveDBs() {
        return activedbs;
    }

    public uint Concepts {
        get { return concepts; }
        set { concepts = value; }
    }

    public uint[] ConceptNrs {
        get {
            return conceptNrs;
        }
        set {
            conceptNrs = value;
        }
    }
}
}
