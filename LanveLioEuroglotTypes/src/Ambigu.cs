#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace LanveLio.Euroglot.Types {
/// <summary>
/// This class holds lookup information. 
/// </summary>
public class Ambigu {
    /// <summary>
    /// Search also for the lookupWord
    /// </summary>
    public bool UnmodifiedLookup;
    public List<LookupItem> Items;

    /// <summary>
    /// Constructor.
    /// </summary>
    public Ambigu() {
        UnmodifiedLookup = false;
        Items = new List<LookupItem>();
    }

    /// <summary>
    /// Combines two Ambigu instances to and store them in the source instance.
    /// </summary>
    /// <param name="ambigu">Instance to add to this instance.</param>
    /// <param name="inputWord">When <c>UnmodifiedLookup</c> of <paramref name="ambigu"/>
    ///   is <c>true</c>, then this word shall be added to the lookup
    ///   list.</param>
    public void add(Ambigu ambigu, string inputWord) {
        // A null argument leaves this instance unchanged.
        if (ambigu == null) {
            return;
        }
        // An empty, unflagged instance takes over the other list by reference rather than copying
        // it. In this path inputWord is not added; the flag is copied instead.
        if (Items.Count <= 0 && !UnmodifiedLookup) {
            Items = ambigu.Items;
            UnmodifiedLookup = ambigu.UnmodifiedLookup;
            return;
        }
        // The input word goes in ahead of the merged items, typed as anything_id.
        if (ambigu.UnmodifiedLookup) {
            LookupItem l = new LookupItem(inputWord, WordTypeID.anything_id);
            Items.Add(l);
        }
        Items.AddRange(ambigu.Items);
    }
}
}
