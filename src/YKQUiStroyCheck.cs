/*
 * Gathers the distinct resource names a story needs into three lists: videos, audio taken from the
 * bgm, voice and audio fields, and pictures taken from the background and every face entry.
 * CheckResList empties and refills the lists from a set of story rows, and the getters return
 * those same lists rather than copies. Because of that, a caller must read them before the next
 * CheckResList call replaces their contents. GetResList joins all three into a new list.
 */
using System.Collections.Generic;
using UnityEngine;

public class YKQUiStroyCheck 
{
    public void Init()
    {

    }

    public void CheckResList(ConfigDefYKQ.YKQStory[] _stroyDataList){
        // Clearing first means each call reflects only the rows passed in; a null array leaves all
        // three lists empty.
        videoList.Clear();
        audioList.Clear();
        pictureList.Clear();


        if(_stroyDataList!=null){
            for(int i=0;i<_stroyDataList.Length;i++){
                if (!string.IsNullOrEmpty(_stroyDataList[i].video)){
                    if(!IsHaved(videoList,_stroyDataList[i].video)){
                        videoList.Add(_stroyDataList[i].video);
                    }
                    
                }
                // Bgm, voice and audio share one list, so a name used in two of these fields is
                // added once.
                if(!string.IsNullOrEmpty(_stroyDataList[i].bgm)){
                    if(!IsHaved(audioList,_stroyDataList[i].bgm))
                    audioList.Add(_stroyDataList[i].bgm);
                }
                if(!string.IsNullOrEmpty(_stroyDataList[i].voice)){
                    if(!IsHaved(audioList,_stroyDataList[i].voice))
                    audioList.Add(_stroyDataList[i].voice);
                }
                if(!string.IsNullOrEmpty(_stroyDataList[i].audio)){
                    if(!IsHaved(audioList,_stroyDataList[i].audio))
                    audioList.Add(_stroyDataList[i].audio);
                }
                if(!string.IsNullOrEmpty(_stroyDataList[i].bg)){
                    if(!IsHaved(pictureList,_stroyDataList[i].bg))
                    pictureList.Add(_stroyDataList[i].bg);
                }
                // A face list that is null or empty adds nothing; face names with no text are
                // skipped.
                if(_stroyDataList[i].face!=null){
                    if(_stroyDataList[i].face.Count>0){
                        for(int j=0;j<_stroyDataList[i].face.Count;j++){
                             if(!string.IsNullOrEmpty(_stroyDataList[i].face[j].name)){
                                 if(!IsHaved(pictureList,_stroyDataList[i].face[j].name))
                                    pictureList.Add(_stroyDataList[i].face[j].name);
                             }
                        }
                    }
                }
                

            }
        }
    }


    /// <summary>
    /// Exact string comparison by linear scan; every add checks the whole list.
    /// </summary>
    private bool IsHaved(List<string> _resList,string _name){
        for(int i=0;i<_resList.Count;i++){
            if(_resList[i]==_name){
                return true;
            }
        }
        return false;
    }

    public List<string> GetVideoList(){
        return videoList;
    }
    public List<string> GetAudioList(){
        return audioList;
    }
    public List<string> GetPictureList(){
        return pictureList;
    }

    /// <summary>
    /// Builds a new list in video, audio, picture order; a name that appears in two categories
    /// appears twice here.
    /// </summary>
    public List<string> GetResList(){
        List<string> nameList = new List<string>();
        if(videoList!=null && videoList.Count>0){
            for(int i=0;i<videoList.Count;i++){
                nameList.Add(videoList[i]);
            }
        }
        if(audioList!=null && audioList.Count>0){
            for(int i=0;i<audioList.Count;i++){
                 nameList.Add(audioList[i]);
            }
        }
        if(pictureList!=null && pictureList.Count>0){
            for(int i=0;i<pictureList.Count;i++){
                 nameList.Add(pictureList[i]);
            }
        }
        return nameList;
    }
        /// <summary>
        /// Created once and reused across calls, so the getters always return these same instances.
        /// </summary>
        private List<string> videoList = new List<string>();
    private  List<string> audioList = new List<string>();
    private  List<string> pictureList = new List<string>();
}
