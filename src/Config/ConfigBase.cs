/*
 * Base for config tables. A subclass turns JSON text into data in FillData, and the two loaders
 * only choose where that text comes from.
 */
using Common;
using System.IO;
using System.Text;

namespace Config
{
	public abstract class ConfigBase
    {
        public abstract void FillData(string jsonText);

		public void Load(string resPath)
        {
			UnityEngine.TextAsset asset = ResourcesManager.LoadTextAsset(resPath);
            FillData(asset.text);
        }

        /// <summary>
        /// A downloaded file at DownLoadPath + fileName + fileExt, read as UTF-8, takes precedence.
        /// Otherwise the bundled asset at BasicConfigPath + fileName, without the extension, is
        /// loaded.
        /// </summary>
        public void LoadFromDownLoadPath(string fileName, string fileExt)
        {
            string downloadPath = AppDefine.DownLoadPath + fileName + fileExt;
            string resPath = AppDefine.BasicConfigPath + fileName;
            if (File.Exists(downloadPath))
            {
                string jsonText = File.ReadAllText(downloadPath, Encoding.UTF8);
                FillData(jsonText);
            }
            else
            {
                Load(resPath);
            }
        }
	}
}
