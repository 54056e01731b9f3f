/*
 * Syncs a list in place with a new one and picks which item stays selected. The old selection is
 * kept if it survives, the first remaining item is chosen otherwise, and default is returned when
 * the list ends up empty.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Extensions;

public static class ListExtensions
{
	public static T UpdateListWithSeletedItem<T>(this IList<T> list, IList<T> newList, T selectedItem)
	{
		// This snapshot is taken before any change, since the empty-before and all-removed checks
		// need the old contents.
		var originList = list.ToList();
		//用新的比較並列出移除的
		var removeList = list.Except(newList).ToList();
		//removeList applying to list
		foreach (var item in removeList)
		{
			list.Remove(item);
		}

		//用list比較找出新增的
		foreach (var item in newList.Except(list).ToList())
		{
			list.Add(item);
		}

		if (list.Any())
		{
			if (originList.Any() == false) //原本是空的，此時只需要呈現第一項
			{
				selectedItem = list.First();
			}
			else if (removeList.Contains(selectedItem)) //原本有選項，但是被移除了，此時只需要呈現第一項
			{
				selectedItem = list.First();
			}
			else if (originList.SequenceEqual(removeList) || selectedItem == null) //移除了所有list內項目時，此時只需要呈現第一項
			{
				selectedItem = list.First();
			}
			else if (list.Contains(selectedItem) == false) //有新項目加入
			{
				selectedItem = list.First();
			}
		}
		else
		{
			selectedItem = default(T);
		}

		return selectedItem;
	}
}
