/*
 * On enable, shows or hides every direct child according to the hasUiShowFx flag of the nearest
 * RoleShaderChange found on this object or its parents. When no such component exists, the
 * children are left as they are.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class RoleUiFxControl : MonoBehaviour
{
	private void OnEnable()
	{
		this.roleShaderChange = base.GetComponentInParent<RoleShaderChange>();
		if (this.roleShaderChange)
		{
			// Enumerating a Transform visits only its direct children, not deeper descendants.
			IEnumerator enumerator = base.transform.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					object obj = enumerator.Current;
					Transform transform = (Transform)obj;
					this.ShowUiFx(transform.gameObject);
				}
			}
			finally
			{
				IDisposable disposable;
				if ((disposable = (enumerator as IDisposable)) != null)
				{
					disposable.Dispose();
				}
			}
		}
	}

	private void ShowUiFx(GameObject childObj)
	{
		if (this.roleShaderChange.hasUiShowFx)
		{
			childObj.SetActive(true);
		}
		else
		{
			childObj.SetActive(false);
		}
	}
}
