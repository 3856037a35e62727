/*
 * Exposes Inspector-assigned references to the canvas, scene roots, video players, tip and
 * wait-mask objects, button sound and a background video clip. Init does nothing, so the fields
 * hold whatever the scene assigns.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class ResourcesLab : MonoBehaviour
{
	public CanvasScaler canvasScaler;

	public GameObject canvasRoot;

	public GameObject sceneLoginObj;

	public GameObject sceneStroyListObj;

	public GameObject sceneStartAndLoadingObj;

	public GameObject myVideoPlayerObj;

	public GameObject myRawImgVideoPlayerObj;

	public GameObject mouseTipObj;

	public GameObject tipObj;

	public GameObject tipObj1;

	public GameObject tipObj2;

	public GameObject tipObj3;

	public GameObject tipObj4;

	public GameObject tipObj5;

	public GameObject tipObj6HP;

	public GameObject waitMaskObj;

	public AudioClip btnSound;

	public GameObject sceneStroyYKQObj;

	public GameObject sceneStroyYJObj;

	public VideoClip shbgVideo;

	public void Init()
	{
	}
}
