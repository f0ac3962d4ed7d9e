using UnityEngine;
using System.Collections;

public class ObbDownLoaderManager : MonoBehaviour {

    const float CHECK_SECONDS = 1.0f;//체크 시간간격

    public string startSceneName;//다운로더 끝난후 넘어갈 신이름

    string mMainPath;//obb메인 파일 이름

    float mSeconds;//검사 초

    /// <summary>
    /// The screen is faded out first. Off Android nothing more happens, mMainPath stays null, and
    /// Update never changes scene.
    /// </summary>
    IEnumerator Start(){
        ScreenColor.instance.FadeOut(null,0);// 어둡게
        //현재 기기가 안드로이드 기기인지 체크
        if (GooglePlayDownloader.RunningOnAndroid())	{
            string expPath = GooglePlayDownloader.GetExpansionFilePath ();//Obb파일 위치
            print("aExpansionPath  = " + expPath);
            if (expPath == null) {
                Application.Quit ();//obb파일이 없음.
                yield break;
            }

            string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);//main파일 확인
            // Requests the download and checks again once per second until the main expansion file
            // exists; this waits without a limit.
            while (mainPath == null) {
                print("MainPath  = " + mainPath);
                GooglePlayDownloader.FetchOBB();//없다면 다운로드!
                yield return new WaitForSeconds(CHECK_SECONDS);//1초동안 다운로드,
                mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);//1초 다운로드후 확인
            }
            mMainPath = mainPath;//다운로드가 끝났다면 패스에 데입 혹은 처음부터 있었건
        }
    }

    void Update(){
        if (mMainPath == null)
            return;//공백 또는 없을경우


        // Waits about one more second after the file is found before loading the start scene, then
        // removes this component so the load runs only once.
        if (mSeconds >= CHECK_SECONDS){
            print("LoadDirect = " + startSceneName);
            LoadAsyncLevel.instance.LoadDirect(startSceneName);//LoadAsyncLevel 메인 씬으로 넘어간다.
            Destroy(this);
        } else {
            mSeconds += Time.deltaTime;
        }
    }
}
