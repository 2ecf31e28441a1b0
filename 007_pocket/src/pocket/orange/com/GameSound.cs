/*
 * Singleton audio manager that keeps one AudioClip and one AudioSource component per file path on
 * the scene object named AudioRootObject, in separate maps for sound effects and music. Initialize
 * must succeed first, because it creates the maps that most methods index and applies the mute
 * states saved through GameSetting. Play loads a missing clip on demand through PreLoadSoundFile,
 * from AssetManager or by a coroutine on CoroutineManager, then plays it in one of several modes.
 * Muting sound effects stops their sources and drops later requests, while muting music only
 * silences sources that keep playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// GameSound - 游戏声音系统
/// </summary>
namespace pocket.orange.com
{
    public sealed class GameSound
    {
        //===========================
        //处理新手引导时游戏音乐
        //===========================
        //游戏中最合适的游戏音量
        public const float GameMusicVolume = 0.2f;
        public const float HomeMusicVolume = 0.6f;
        //新手引导中的游戏音量
        public const float GameMusicVolumeTutorial = 0.12f;
        /// <summary>
        /// The tutorial volumes are 0.6 times the normal ones (0.2 becomes 0.12 and 0.6 becomes
        /// 0.36), and SetTutorialMusicsVolume switches between the two pairs.
        /// </summary>
        public const float HomeMusicVolumeTutorial = 0.36f;
        //---------------------------
        //声音播放相关
        //---------------------------
        //私有化
        private GameSound()
        {

        }

        /// <summary>
        /// Returns the one instance created in the static readonly field instance.
        /// </summary>
        public static GameSound Instance
        {
            get { return instance; }
        }

        public void Initialize(LoadSoundType eType = LoadSoundType.TYPE_RESOURCES)
        {
            // Stored before the once-only check, so a second call still changes how later clips
            // are loaded.
            _eLoadSoundType = eType;
            // Runs only once. If AudioRootObject is missing, the maps stay null and the mute state
            // is not applied.
            if (_audioRootObject == null)
            {
                _audioRootObject = GameObject.Find("AudioRootObject");
                if (_audioRootObject != null)
                {
                    _soundAudioSourceMap = new Dictionary<string, AudioSource>();
                    _soundAudioClipMap = new Dictionary<string, AudioClip>();
                    _musicAudioSourceMap = new Dictionary<string, AudioSource>();
                    _musicAudioClipMap = new Dictionary<string, AudioClip>();
                }
                else
                {
                    Log.D(ELogTag.SoundPlay, "Initialization failed. Can't find the 'AudioRootObject'");
                    return;
                }
                // A saved value of -1 means muted. Any other value, including the Int32.MinValue
                // returned for a missing key, leaves the channel unmuted.
                int nMusicStatus = GameSetting.LoadIntData("Music");
                int nSoundStatus = GameSetting.LoadIntData("Sound");
                if (nMusicStatus == -1)
                {
                    MuteAllMusics();
                }
                else
                {
                    UnmuteAllMusics();
                }
                if (nSoundStatus == -1)
                {
                    MuteAllSounds();
                }
                else
                {
                    UnmuteAllSounds();
                }
            }
            else
            {
                Log.D(ELogTag.SoundPlay, "Gamesound has initialized. DO NOT initialize twice");
            }
        }

        /// <summary>
        /// Caches a clip for filePath and gives that path its own AudioSource, returning at once if
        /// the clip is already cached. The maps must exist, so Initialize must already have found
        /// AudioRootObject.
        /// </summary>
        public void PreLoadSoundFile(string filePath, SoundType sdType = SoundType.Type_Sound)
        {
            Dictionary<string, AudioClip> AudioClipMap = (sdType == SoundType.Type_Sound ? _soundAudioClipMap : _musicAudioClipMap);
            Dictionary<string, AudioSource> AudioSourceMap = (sdType == SoundType.Type_Sound ? _soundAudioSourceMap : _musicAudioSourceMap);
            //判断声音是否在缓存中
            if (AudioClipMap.ContainsKey(filePath))
            {
                return;
            }
            // Asset lookup uses only the bare file name: "Sounds/GameMusic.mp3" becomes
            // "GameMusic", while the caches stay keyed by the full filePath.
            int nPos = filePath.LastIndexOf('.');
            string filePathName = filePath;
            if (nPos >= 0)
            {
                filePathName = filePath.Substring(0, nPos);
            }
            nPos = filePathName.LastIndexOf('/');
            string fileFileName = filePathName;
            if (nPos >= 0)
            {
                fileFileName = filePathName.Substring(nPos + 1);
            }
            if (_eLoadSoundType == LoadSoundType.TYPE_RESOURCES)
            {
                Asset asset = AssetManager.GetInstance().LoadAsset(fileFileName, eAssetType.Audio);
                // Returning here also skips creating the AudioSource, so Play finds no entry and
                // gives up silently.
                if (asset == null || asset.Value == null)
                {
                    return;
                }
                Object obj = asset.Value;
                if (obj != null)
                {
                    AudioClipMap[filePath] = (AudioClip)obj;
                }
            }
            else if (_eLoadSoundType == LoadSoundType.TYPE_STREAMINGASSET)
            {
                //在android真机上   如果是解压的assets文件中的mp3   只能同步读取.不能异步读
                if (filePath.EndsWith(".mp3", System.StringComparison.Ordinal))
                {
                    Asset asset = AssetManager.GetInstance().LoadAsset(fileFileName, eAssetType.Audio);
                    if (asset == null || asset.Value == null)
                    {
                        return;
                    }
                    Object obj = asset.Value;
                    if (obj != null)
                    {
                        AudioClipMap[filePath] = (AudioClip)obj;
                    }
                }
                else
                {
                    // This load finishes in a later frame, so the Play that triggered it finds no
                    // clip yet and returns, though the source below is still created. The
                    // coroutine stores under the empty folder name plus filePath, which equals
                    // filePath.
                    CoroutineManager.Instance.StartCoroutine(DownStreamingAssetVoice(string.Empty, filePath, sdType));
                }
            }
            if (!AudioSourceMap.ContainsKey(filePath))
            {
                // Each path gets its own component on the shared root object, so it can be
                // stopped, paused, muted or released on its own.
                AudioSourceMap[filePath] = _audioRootObject.AddComponent<AudioSource>();
            }
        }

        /// <summary>
        /// Runs on CoroutineManager, fetches a clip from inside the packaged assets with WWW and
        /// stores it in the map that sdType selects.
        /// </summary>
        IEnumerator DownStreamingAssetVoice(string flodername, string audioname, SoundType sdType = SoundType.Type_Sound)
        {
            //读jar文件的情况   文件在streamingassetspath中存储的格式
            string filePath = "jar:file://" + Application.dataPath + "!/assets/" + flodername + "/";
            filePath += audioname;
            // With the empty folder name passed by PreLoadSoundFile, the path holds "assets//"
            // followed by the file path.
            WWW www = new WWW(filePath);

            yield return www;
            if (www.error != null)
            {
                Debug.Log(www.error);
            }
            // The clip the request reports is cached even after an error has been logged.
            AudioClip myaudioclip = www.audioClip;
            if (sdType == SoundType.Type_Sound)
            {
                _soundAudioClipMap[flodername + audioname] = myaudioclip;
            }
            else if (sdType == SoundType.Type_Music)
            {
                _musicAudioClipMap[flodername + audioname] = myaudioclip;
            }

        }

        /// <summary>
        /// 播放声音
        /// </summary>
        /// <param name="filePath"> 声音文件路径，相对于工程中Resources目录，不包含扩展名
        /// 例如:需要播放Resources/Audio/Sound001.wav, 参数写为"Audio/Sound001"</param>
        /// <param name="volume">音量</param>
        /// <param name="isLoop">true为循环</param>
        /// <param name="sdType">Type_Sound为音效,Type_Music为音乐</param>
        /// <param name="isSingle">true时若该声音正在播放则忽略本次请求</param>
        /// <returns></returns>
        public void Play(string filePath, float volume = 1, bool isLoop = false, SoundType sdType = SoundType.Type_Sound, bool isSingle = false, bool checkPlaying = false)
        {
            // Muted sound effects are dropped outright. Muted music still plays, and its source is
            // muted at the end instead.
            if (sdType == SoundType.Type_Sound && _isSoundMuted)
            {
                return;
            }

            //Music需要判断新手引导的状态
            if (sdType == SoundType.Type_Music)
            {
                // Sets the two background-music sources to tutorial or normal volume; for the path
                // being played, the volume argument applied below replaces that value.
                ProcessTutorialMusicsVolume();
            }

            Dictionary<string, AudioSource> AudioSourceMap = (sdType == SoundType.Type_Sound ? _soundAudioSourceMap : _musicAudioSourceMap);
            Dictionary<string, AudioClip> AudioClipMap = (sdType == SoundType.Type_Sound ? _soundAudioClipMap : _musicAudioClipMap);
            if (!AudioSourceMap.ContainsKey(filePath) || !AudioClipMap.ContainsKey(filePath))
            {
                PreLoadSoundFile(filePath, sdType);
            }
            // Checked again because the preload can fail or, for streamed clips, finish only
            // later.
            if (!AudioSourceMap.ContainsKey(filePath) || !AudioClipMap.ContainsKey(filePath))
            {
                return;
            }

            if (AudioSourceMap[filePath] == null)
            {
                return;
            }
            AudioSourceMap[filePath].volume = volume;
            // Looping assigns the clip and restarts it. isSingle plays only when the source is
            // idle, and checkPlaying plays a one-shot only when idle. The default lets one-shots
            // overlap. PlayOneShot scales the source volume, which is already set to volume, so a
            // volume of 0.5 sounds at 0.25.
            if (isLoop)
            {
                AudioSourceMap[filePath].clip = AudioClipMap[filePath];
                AudioSourceMap[filePath].loop = true;
                AudioSourceMap[filePath].Play();
            }
            else
            {
                if (isSingle)
                {
                    if (AudioSourceMap.ContainsKey(filePath) && !AudioSourceMap[filePath].isPlaying)
                    {
                        AudioSourceMap[filePath].clip = AudioClipMap[filePath];
                        AudioSourceMap[filePath].loop = false;
                        AudioSourceMap[filePath].Play();
                    }
                }
                else if (checkPlaying)
                {
                    if (AudioSourceMap.ContainsKey(filePath) && !AudioSourceMap[filePath].isPlaying)
                    {
                        AudioSourceMap[filePath].PlayOneShot(AudioClipMap[filePath], volume);
                    }
                }
                else
                {
                    if (AudioSourceMap.ContainsKey(filePath))
                    {
                        AudioSourceMap[filePath].PlayOneShot(AudioClipMap[filePath], volume);
                    }

                }
            }
            // Applied after playback starts, so each music play follows the current mute flag.
            if (sdType == SoundType.Type_Music)
            {
                if (_isMusicMuted)
                {
                    AudioSourceMap[filePath].mute = true;
                }
                else
                {
                    AudioSourceMap[filePath].mute = false;
                }
            }
        }

        public bool IsPlaying(string filePath, SoundType sdType = SoundType.Type_Sound)
        {
            Dictionary<string, AudioSource> AudioSourceMap = (sdType == SoundType.Type_Sound ? _soundAudioSourceMap : _musicAudioSourceMap);
            // False for any path that has no source yet.
            return AudioSourceMap.ContainsKey(filePath) && AudioSourceMap[filePath].isPlaying;
        }

        /// <summary>
        /// 设置音效大小
        /// </summary>
        /// <param name="volume"></param>
        /// <returns></returns>
        public void SetVolume(string filePath, float volume, SoundType sdType = SoundType.Type_Sound)
        {
            Dictionary<string, AudioSource> AudioSourceMap = (sdType == SoundType.Type_Sound ? _soundAudioSourceMap : _musicAudioSourceMap);
            // Unknown paths are ignored, so a volume set before a path's first Play is lost.
            if (AudioSourceMap.ContainsKey(filePath))
            {
                AudioSourceMap[filePath].volume = volume;
            }
        }

        /// <summary>
        /// 暂停指定声音
        /// </summary>
        public void Pause(string filePath, SoundType sdType = SoundType.Type_Sound)
        {
            Dictionary<string, AudioSource> AudioSourceMap = (sdType == SoundType.Type_Sound ? _soundAudioSourceMap : _musicAudioSourceMap);
            if (AudioSourceMap.ContainsKey(filePath))
            {
                AudioSourceMap[filePath].Pause();
            }
        }

        /// <summary>
        /// 暂停所有声音
        /// </summary>
        public void PauseAllSound()
        {
            // Only playing sources are paused, so stopped ones are not put into a paused state.
            foreach (KeyValuePair<string, AudioSource> iter in _soundAudioSourceMap)
            {
                AudioSource source = iter.Value;
                if (source.isPlaying)
                {
                    source.Pause();
                }
            }
        }

        public void PauseAllMusic()
        {
            foreach (KeyValuePair<string, AudioSource> iter in _musicAudioSourceMap)
            {
                AudioSource source = iter.Value;
                //播放状态的才需要暂停
                if (source.isPlaying)
                {
                    source.Pause();
                }
            }
        }
        public void PauseAll()
        {
            PauseAllSound();
            PauseAllMusic();
        }

        public void ResumeSound(string filePath)
        {
            if (_soundAudioSourceMap.ContainsKey(filePath))
            {
                // Uses Play, whereas the bulk resume methods call UnPause.
                _soundAudioSourceMap[filePath].Play();
            }
        }

        public void ResumeMusic(string filePath)
        {
            if (_musicAudioSourceMap.ContainsKey(filePath))
            {
                _musicAudioSourceMap[filePath].Play();
            }
        }

        public void ResumeAllSound()
        {
            foreach (KeyValuePair<string, AudioSource> iter in _soundAudioSourceMap)
            {
                // Calls UnPause only on sources that are not playing, so a paused source is resumed
                // by this loop.
                AudioSource source = iter.Value;
                if (!source.isPlaying)
                {
                    source.UnPause();
                }
            }
        }

        public void ResumeAllMusic()
        {
            foreach (KeyValuePair<string, AudioSource> iter in _musicAudioSourceMap)
            {
                AudioSource source = iter.Value;
                if (!source.isPlaying)
                {
                    source.UnPause();
                }
            }
        }

        public void MuteAllSounds()
        {
            // Stops the sources rather than muting them, and the flag makes Play drop new effect
            // requests. UnmuteAllSounds only clears the flag, so stopped effects stay stopped.
            _isSoundMuted = true;
            foreach (KeyValuePair<string, AudioSource> iter in _soundAudioSourceMap)
            {
                AudioSource source = iter.Value;
                source.Stop();
            }
        }

        public void MuteAllMusics()
        {
            // Music keeps playing silently through the mute property, so UnmuteAllMusics makes it
            // heard again at its current position.
            _isMusicMuted = true;
            foreach (KeyValuePair<string, AudioSource> iter in _musicAudioSourceMap)
            {
                AudioSource source = iter.Value;
                source.mute = true;
            }
        }

        public void UnmuteAllSounds()
        {
            _isSoundMuted = false;
        }

        public void UnmuteAllMusics()
        {
            _isMusicMuted = false;
            foreach (KeyValuePair<string, AudioSource> iter in _musicAudioSourceMap)
            {
                AudioSource source = iter.Value;
                source.mute = false;
            }
        }
        public void StopSound(string filePath, bool isReleaseSource = false)
        {
            // The null checks let this run before Initialize has created the maps.
            if (_soundAudioSourceMap != null && _soundAudioSourceMap.ContainsKey(filePath) && _soundAudioSourceMap[filePath] != null)
            {
                _soundAudioSourceMap[filePath].Stop();
                if (isReleaseSource)
                {
                    // Releasing removes both entries and destroys the component, so the next Play
                    // of this path loads and creates them again.
                    _soundAudioClipMap[filePath] = null;
                    _soundAudioClipMap.Remove(filePath);
                    Object.Destroy(_soundAudioSourceMap[filePath]);
                    _soundAudioSourceMap[filePath] = null;
                    _soundAudioSourceMap.Remove(filePath);
                }
            }
        }

        public void StopMusic(string filePath, bool isReleaseSource = false)
        {
            if (_musicAudioSourceMap != null && _musicAudioSourceMap.ContainsKey(filePath) && _musicAudioSourceMap[filePath] != null)
            {
                _musicAudioSourceMap[filePath].Stop();
                if (isReleaseSource)
                {
                    _musicAudioClipMap[filePath] = null;
                    _musicAudioClipMap.Remove(filePath);
                    Object.Destroy(_musicAudioSourceMap[filePath]);
                    _musicAudioSourceMap[filePath] = null;
                    _musicAudioSourceMap.Remove(filePath);
                }
            }
        }

        public void StopAllSounds(bool isReleaseAllSource = false)
        {
            if (_soundAudioSourceMap != null && _soundAudioSourceMap.Count > 0)
            {
                foreach (KeyValuePair<string, AudioSource> iter in _soundAudioSourceMap)
                {
                    string path = iter.Key;
                    // Sources are destroyed inside the loop but leave the source map only through
                    // Clear afterwards, because a Dictionary cannot change while it is enumerated.
                    AudioSource source = _soundAudioSourceMap[path];
                    if (source != null)
                    {
                        source.Stop();
                        if (isReleaseAllSource)
                        {
                            _soundAudioClipMap[path] = null;
                            _soundAudioClipMap.Remove(path);
                            Object.Destroy(source);
                        }
                    }
                }
                if (isReleaseAllSource)
                {
                    _soundAudioClipMap.Clear();
                    _soundAudioSourceMap.Clear();
                }
            }
        }

        public void StopAllMusics(bool isReleaseAllSource = false)
        {
            if (_musicAudioSourceMap != null && _musicAudioSourceMap.Count > 0)
            {
                foreach (KeyValuePair<string, AudioSource> iter in _musicAudioSourceMap)
                {
                    string path = iter.Key;
                    AudioSource source = _musicAudioSourceMap[path];
                    if (source != null)
                    {
                        source.Stop();
                        if (isReleaseAllSource)
                        {
                            _musicAudioClipMap[path] = null;
                            _musicAudioClipMap.Remove(path);
                            Object.Destroy(source);
                        }
                    }
                }
                if (isReleaseAllSource)
                {
                    _musicAudioClipMap.Clear();
                    _musicAudioSourceMap.Clear();
                }
            }
        }
        //------------------------------------
        //新手引导时的游戏音乐的处理
        //------------------------------------        
        private void SetTutorialMusicsVolume(bool bReset = false)
        {
            // Only the keys "BlackJackBg" and "Sounds/GameMusic" change; other music paths keep
            // their own volume.
            if (bReset)
            {
                SetVolume("BlackJackBg", GameMusicVolume, SoundType.Type_Music);
                SetVolume("Sounds/GameMusic", HomeMusicVolume, SoundType.Type_Music);
            }
            else
            {
                SetVolume("BlackJackBg", GameMusicVolumeTutorial, SoundType.Type_Music);
                SetVolume("Sounds/GameMusic", HomeMusicVolumeTutorial, SoundType.Type_Music);
            }
        }
        //进入游戏场景时 或者 引导结束了 均需要调用这个函数
        public void ProcessTutorialMusicsVolume()
        {
            // Either tutorial flag selects the lowered volumes; otherwise the normal ones are
            // restored.
            if (TutorialManager.GetInstance().IsTutorialIntroductionAndQuestion || TutorialSystem.GetInstance().IsGuideGame)
            {
                SetTutorialMusicsVolume(false);
            }
            else
            {
                SetTutorialMusicsVolume(true);
            }
        }
        //------------------------------------
        //全局管理音乐的 初始化和销毁 无需进行傻傻的资源释放
        //------------------------------------

        public void Destroy()
        {
            StopAllSounds(true);
            StopAllMusics(true);
            // Runs after the caches are emptied, so clips that are no longer referenced can be
            // unloaded. The maps and the root object remain, so Initialize will not set up again.
            Resources.UnloadUnusedAssets();
        }

        //---------------------------
        //声音播放相关
        //---------------------------
        private GameObject _audioRootObject;
        /// <summary>
        /// Each map is keyed by the exact path string passed to Play, so different spellings of one
        /// file get separate clips and sources.
        /// </summary>
        private Dictionary<string, AudioSource> _soundAudioSourceMap;
        private Dictionary<string, AudioClip> _soundAudioClipMap;
        private Dictionary<string, AudioSource> _musicAudioSourceMap;
        private Dictionary<string, AudioClip> _musicAudioClipMap;

        private LoadSoundType _eLoadSoundType;
        /// <summary>
        /// Both flags start false, so everything is audible until Initialize or a mute call says
        /// otherwise.
        /// </summary>
        private bool _isMusicMuted;
        private bool _isSoundMuted;

        //声明实例 
        private static readonly GameSound instance = new GameSound();
    }
}
