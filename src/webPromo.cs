using UnityEngine;
using UnityEngine.UI;
using System.IO;
 
 //webPromo

public class webPromo : MonoBehaviour {


    //展示更多图片
    private string folderpath;
    //展示更多图片申明
    public GameObject appmoreimg;
 void Start()
	{
		//show more app
		

		if(Application.platform == RuntimePlatform.OSXEditor)
		{
		   // In the macOS editor the images are read from the project's Assets folder; on devices
		   // from persistent storage.
		   folderpath =  Application.dataPath;
		}
		else
		{
		   folderpath = Application.persistentDataPath;
		}
		
		 // Overwrites any inspector assignment, so the Image must sit on this same GameObject.
		 appmoreimg = this.gameObject;
	  //如果文件存在
		FileInfo imageFile = new FileInfo(folderpath+"/image.jpg");
		
		if(imageFile != null && imageFile.Exists)
		{
				
				// The texture is created at 158x158 but LoadImage resizes it to the JPEG's real
				// size, so the sprite takes the whole loaded texture, pivot at its centre.
				int size = 158;

				Texture2D texture = new Texture2D(size, size,TextureFormat.RGB24, false);
				//把文件流放到 筐子里
				System.IO.FileStream fileStream = imageFile.OpenRead();
				//定义一个流的长度
				byte[] data = new byte[fileStream.Length];
				//给定义的流从0开始到结尾赋值
				fileStream.Read(data,0,(int)fileStream.Length);
				fileStream.Close();
				//用texture 加载筐子里的流；
				texture.LoadImage(data);
				
				//在图上 创建一个矩形区域 
				Sprite  sprite =Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
				if(sprite )
			 	{
					//如果 展示图片存在  将矩形区域展示在appmoreimg的image上
					appmoreimg.GetComponent<Image>().sprite = sprite; 
				}
				print("unity--------have");
		}
		else
		{	
		   print("unity--------not");
            // With no image.jpg yet, ask native code for the folder and load whatever JPEGs it
            // holds.
            GetPromoData();	
		}
	}

    void StopGameAudio()
    {
        
    }

    void StartGameAudio()
    {
       
    }


     //展示更多图片按钮方法
      public void ShowMoreApps()
    {
        xCodeBridge.ShowMoreApps();
        StopGameAudio();
        // The 0.8 second delay gives the native more-apps view time to write its images before the
        // folder is rescanned.
        Invoke("GetPromoData",0.8f);
    }


    //如果显示不出来 再通过 xCodeBridge.GetPath(folderpath); 来获取folderpath下的所有jpg载入图片
    void GetPromoData()
    {
        xCodeBridge.GetPath(folderpath);
        DirectoryInfo folder = new DirectoryInfo(folderpath);
         // Each JPEG overwrites the sprite, so the last file listed wins; an empty folder leaves
         // the Image unchanged.
         foreach (FileInfo fileitem in folder.GetFiles("*.jpg"))
        {
           int size = 158;

			Texture2D texture = new Texture2D(size, size,TextureFormat.RGB24, false);
			//把文件流放到 筐子里
			System.IO.FileStream fileStream = fileitem.OpenRead();
			//定义一个流的长度
			byte[] data = new byte[fileStream.Length];
			//给定义的流从0开始到结尾赋值
			fileStream.Read(data,0,(int)fileStream.Length);
			fileStream.Close();
			//用texture 加载筐子里的流；
			texture.LoadImage(data);
			
			//在图上 创建一个矩形区域 
			Sprite  sprite =Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));

			 if(sprite )
			 {
				//如果 展示图片存在  将矩形区域展示在appmoreimg的image上
				 appmoreimg.GetComponent<Image>().sprite = sprite; 
			}
        }
    }
}
