/*
 * Persistent singleton that, each frame, calls UpdateByTime(Time.deltaTime) on every registered
 * IUpdator, holding each one once by reference.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class UpdatorManager : MonoBehaviour {

	public static UpdatorManager GetInstance(){
		if(null == m_instance){
			m_go = new GameObject();
			m_go.name = "UpdatorManager";
			m_instance = m_go.AddComponent (typeof(UpdatorManager)) as UpdatorManager;
			GameObject.DontDestroyOnLoad(m_go);		
		}
		return m_instance;
	}

	void Update(){
		IUpdator data = null;
		// Iterates from the end, so an updator that removes itself during its call does not shift
		// the entries still to visit. Updators added during the pass wait for the next frame.
		for(int i = m_updatorList.Count -1 ; i >= 0; --i){
			data = m_updatorList[i];
			data.UpdateByTime(Time.deltaTime);
		}
	}

	public void Initialize(){
		// Registers the fight and global event managers once.
		if(m_init == false){
			m_init = true;
			m_instance.AddUpdator(FightManager.GetInstance().EventMgr);
			m_instance.AddUpdator(EventManager.GetInstance());
		}
	}


	public void AddUpdator(IUpdator data){
		bool isAdd = true;
		foreach(IUpdator item in m_updatorList){
			if(item == data ){
				isAdd = false;
				break;
			}
		}
		
		if(isAdd == true){
			m_updatorList.Add (data);
		}
	}

	public void RemoveUpdator(IUpdator data){
		foreach(IUpdator item in m_updatorList){
			if(item == data ){				
				// Breaks right after Remove, so the foreach never advances over the changed list.
				m_updatorList.Remove(data);
				break;
			}
		}
	}
}
