/*
 * Sets the scene's weather look from the saved option number: skybox, fog, and rain or snow
 * objects on the main camera and, when a bike camera script exists, under its target. Start calls
 * setEnvironment, which resets everything through DefaultValues and then applies one preset. Rain
 * also schedules a repeating lightning flash on the light object. Boost swaps in its own skybox,
 * and booststop reruns the whole setup.
 */
using UnityEngine;

public class EffectController : MonoBehaviour
{

		public GamePlayController gamePlayControll;
		public GameObject MainCameraRain;
		public GameObject MainCameraSnow;
		/// <summary>
		/// Filled in at run time from child 0 of child 0 of the bike camera's target; it stays null
		/// without a bike camera script, so the presets check it before use.
		/// </summary>
		GameObject InnerCameraRain;
		GameObject InnerCameraSnow;
		public Material sunnyMat;
		public Material fogyMat;
		public Material rainyMat;
		public Material snowyMat;
		public Material boostmat;
		public GameObject light;
		bool ok = true;

		// Use this for initialization
		void Start ()
		{
				setEnvironment ();
				
				
		}


		void setEnvironment ()
		{
				DefaultValues ();
				
				// 0 sunny, 1 fog, 2 rain, 3 snow. A missing key reads as 0, giving sunny; any
				// other number leaves only the defaults applied.
				int option = PlayerPrefs.GetInt ("SelectedOptionNum");
				if (option == 0) {
						SunnyEnv ();
				}
  
				if (option == 1) {
						FogEnv ();
				}
  
				if (option == 2) {
						RainEnv ();
				}
  
				if (option == 3) {
						SnowEnv ();
				}
		}

		void DefaultValues ()
		{
				MainCameraRain.SetActive (false);
				MainCameraSnow.SetActive (false);
				if (gamePlayControll.bikeCameraScript) {
						InnerCameraRain = gamePlayControll.bikeCameraScript.targetTrans.GetChild (0).GetChild (0).gameObject;
						InnerCameraSnow = gamePlayControll.bikeCameraScript.targetTrans.GetChild (0).GetChild (1).gameObject;
						InnerCameraRain.SetActive (false);
						InnerCameraSnow.SetActive (false);
				}
				RenderSettings.fog = false;
		}

		void SunnyEnv ()
		{

				RenderSettings.skybox = sunnyMat;
		}

		public void FogEnv ()
		{
				RenderSettings.fog = true;
				RenderSettings.fogDensity = 0.020f;
				
				RenderSettings.skybox = fogyMat;
		}

		void RainEnv ()
		{

				RenderSettings.fog = false;
				RenderSettings.fogDensity = 0.001f;
				RenderSettings.skybox = rainyMat;
				MainCameraRain.SetActive (true);
				if (InnerCameraRain) {
						InnerCameraRain.SetActive (true);
				}

				// Lightning runs 4 s after rain is applied; it then fires thunder after 1 s and
				// every 5 s after that.
				Invoke ("Lightning", 4);


		}

		void SnowEnv ()
		{

				RenderSettings.skybox = snowyMat;
				MainCameraSnow.SetActive (true);
				if (InnerCameraSnow) {
						InnerCameraSnow.SetActive (true);
				}
		}

		void Lightning ()
		{
				// Rain setup runs again on boost end and tunnel exit; one thunder timer at a time.
				CancelInvoke ("thunder");
				InvokeRepeating ("thunder", 1, 5);
		}

		void thunder ()
		{
				light.GetComponent<Light> ().intensity = 3f;
				// Each flash holds intensity 3 for 0.15 s before thunderEnd sets it back to 1.
				Invoke ("thunderEnd", 0.15f);

		}

		void thunderEnd ()
		{

				light.GetComponent<Light> ().intensity = 1;
				// The integer range excludes 3, so this is a 1-in-3 chance of another flash 0.3 s
				// later, and such flashes can chain.
				if (Random.Range (0, 3) == 1) {

				
						Invoke ("thunder", 0.3f);
				
				}

		}

		public void TunnelEffectStart ()
		{
				int option = PlayerPrefs.GetInt ("SelectedOptionNum");
				if (option == 2) {
						RainEnv ();
		
				} else if (option == 3) {
						SnowEnv ();

				}
		}

		public void TunnelEffectStop ()
		{

				// Hides the same rain and snow objects as DefaultValues but leaves fog and skybox
				// as they are.
				MainCameraRain.SetActive (false);
				MainCameraSnow.SetActive (false);
				if (gamePlayControll.bikeCameraScript) {
						InnerCameraRain = gamePlayControll.bikeCameraScript.targetTrans.GetChild (0).GetChild (0).gameObject;
						InnerCameraSnow = gamePlayControll.bikeCameraScript.targetTrans.GetChild (0).GetChild (1).gameObject;
						InnerCameraRain.SetActive (false);
						InnerCameraSnow.SetActive (false);
				}
	
		}

		public void boostefect ()
		{

				// Only the main camera rain object is hidden; snow and inner-camera objects stay
				// active during boost.
				MainCameraRain.SetActive (false);
				RenderSettings.skybox = boostmat;
		}

		public void booststop ()
		{
				// Restores the preset skybox and effects; under rain this schedules Lightning
				// again.
				setEnvironment ();
		}

		
		// Update is called once per frame
		void Update ()
		{

		}
}
