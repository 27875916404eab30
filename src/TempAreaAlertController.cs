/*
 * Manages one ground marker for an area effect. UpdateInfo stores the area and instantiates the
 * prefab for its shape, and UpdateSelection creates a circle marker if none exists.
 * UpdateUsingTime places and sizes the marker from the stored area, or else at the chosen point,
 * and Dispose destroys it.
 */
using UnityEngine;

public class TempAreaAlertController {

	private ActorBase _castActor;
	private AOEInfo _info;
	private Vector3 _choseTrans;
	private GameObject _siren = null;

	public TempAreaAlertController(ActorBase actor){

		_castActor = actor;

	}

	//生成区域特效
	private void CreateAoeSiren(){

		if (_info is AOESquareInfo) {
			_siren = MonoBehaviour.Instantiate (Resources.Load ("PeldaVex/TempNormalAlert")) as GameObject;
		} else if (_info is AOESectorInfo){
			_siren = MonoBehaviour.Instantiate (Resources.Load ("PeldaVex/TempSectorAlert")) as GameObject;
		} else if (_info is AOECircleInfo){
			_siren = MonoBehaviour.Instantiate (Resources.Load ("PeldaVex/TempCircleAlert")) as GameObject;
		}
		
		Transform parentTransform = null;

		parentTransform = FightManager.GetInstance().FightSceneMgr.m_fightBack.transform;

		_siren.transform.SetParent(parentTransform);
		_siren.GetComponent<RenderQueueSetting>().Start();
	}

	//更新区域信息
	public void UpdateInfo(AOEInfo info){

		_info = info;
		// The marker is built only once, so a later area of another shape keeps the first prefab.
		if (_siren == null && _info != null) {
			CreateAoeSiren();		
		}

	}

	//更新目标选择的高亮
	public void UpdateSelection(Vector3 choseActor){

		_choseTrans = choseActor;
		if (_siren == null) {
			_siren = MonoBehaviour.Instantiate(Resources.Load("PeldaVex/TempCircleAlert")) as GameObject;	
			// This marker goes under the fight group, whereas CreateAoeSiren parents its marker
			// under the fight background.
			_siren.transform.parent = FightManager.GetInstance().FightSceneMgr.GetFightGroup().transform;
		} 

	}

	//更新剩余时间
	public void UpdateUsingTime(float time){

		if (_siren != null && _info != null) {
			
			// Markers sit at y -0.1; each shape branch below overwrites this position with
			// realCenter.
			_siren.transform.position = new Vector3(_info.center.x, -0.1f, _info.center.z);

			if (_info is AOESquareInfo) {

				_siren.transform.position = new Vector3(((AOESquareInfo)_info).realCenter.x, -0.1f, ((AOESquareInfo)_info).realCenter.z);
				
				_siren.transform.localScale = new Vector3(((AOESquareInfo)_info).Width, ((AOESquareInfo)_info).Length, 0.0f);
				
			} else if (_info is AOECircleInfo){

				_siren.transform.position = new Vector3(((AOECircleInfo)_info).realCenter.x, -0.1f, ((AOECircleInfo)_info).realCenter.z);

				// Scaled to the diameter, so a radius of 3 gives 6 on X and Y.
				_siren.transform.localScale = new Vector3(((AOECircleInfo)_info).radius*2, ((AOECircleInfo)_info).radius*2,0.0f);

			} else if (_info is AOESectorInfo){

				_siren.transform.position = new Vector3(((AOESectorInfo)_info).realCenter.x, -0.1f, ((AOESectorInfo)_info).realCenter.z);

				// The sector is not scaled; its angle and radius go to SectorProgressBar, which
				// rebuilds the mesh in its own Update.
				_siren.transform.localScale = Vector3.one;

				SectorProgressBar sprogbar = _siren.GetComponent<SectorProgressBar>();
				sprogbar.angleDegree = ((AOESectorInfo)_info).angle;
				sprogbar.radius = ((AOESectorInfo)_info).radius;
			}

			// The 90-degree tilt about X lays the marker's XY plane flat, then it turns by the
			// area's yaw.
			_siren.transform.localRotation = Quaternion.Euler(90.0f, _info.realRotation.y, 0.0f);

		} else if (_siren != null) {
			// Without area info, only the position follows the selection point.
			_siren.transform.position = new Vector3(_choseTrans.x, -0.1f, _choseTrans.z);
		}

	}

	public void Dispose(){

		if (_siren != null) {
			MonoBehaviour.Destroy(_siren.gameObject);
		}

	}
}
