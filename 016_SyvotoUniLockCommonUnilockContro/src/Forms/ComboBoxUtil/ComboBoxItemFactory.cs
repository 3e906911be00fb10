/*
 * Builds lists of ComboBoxItemOid from a dbOIDDictionary, a Dictionary<long,string> or existing
 * items, and can put a default item first. Every overload ends in the last Get, which returns a
 * new list. A default KeyValuePair (key 0, null text) stands for "no default item" throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil {
  public static class ComboBoxItemFactory {

    public static IEnumerable<ComboBoxItemOid> Get(dbOIDDictionary sourceItems) {
      // Passes an empty pair, which the dictionary overload reads as "no default item".
      return Get(sourceItems.Elements, new KeyValuePair<long, String>());
    }

    public static IEnumerable<ComboBoxItemOid> Get(dbOIDDictionary sourceItems, Tuple<long, String> defaultItem) {
      var dictionary = sourceItems.Elements;
      // A null tuple becomes the empty pair. A tuple of (0, null) gives the same pair, so it also
      // adds no default item.
      var kvp = defaultItem != null ? new KeyValuePair<long, String>(defaultItem.Item1, defaultItem.Item2) : new KeyValuePair<long, String>();
      return Get(dictionary, kvp);
    }

    public static IEnumerable<ComboBoxItemOid> Get(dbOIDDictionary sourceItems, KeyValuePair<long, String> defaultItem) {
      return Get(sourceItems.Elements, defaultItem);
    }

    public static IEnumerable<ComboBoxItemOid> Get(Dictionary<long, string> sourceItems) {     
      return Get(sourceItems.Select(i => new ComboBoxItemOid(i)), null);
    }

    public static IEnumerable<ComboBoxItemOid> Get(Dictionary<long, string> sourceItems, KeyValuePair<long, string> defaultItem) {
      // The default item is compared with default(KeyValuePair<long,string>). Only key 0 together
      // with null text counts as absent; key 0 with any text is still added.
      return Get(sourceItems.Select(i => new ComboBoxItemOid(i)), defaultItem.Equals(new KeyValuePair<long, string>())
          ? null
          : new ComboBoxItemOid(defaultItem));
    }

    /// <summary>
    /// The result holds the default item first, if given, then the source items in their order. The
    /// lazy Select from the overloads above is enumerated here.
    /// </summary>
    public static IEnumerable<ComboBoxItemOid> Get(IEnumerable<ComboBoxItemOid> sourceItems, ComboBoxItemOid defaultItem = null) {
      var list = new List<ComboBoxItemOid>();

      if (defaultItem != null) {
        list.Add(defaultItem);
      }
      
      list.AddRange(sourceItems);
      return list;
    }
  }
}
