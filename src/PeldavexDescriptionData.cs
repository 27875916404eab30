/*
 * A description-table row, found by Index; lookups return its Des.
 */
using UnityEngine;

	public class PeldavexDescriptionData
	{
		public int Index;
		public string Des;
		public string Tip;
		public string MoreInfo;
		public string Hint;
		//成都没有图标 附加
		public string Icon;
	}
