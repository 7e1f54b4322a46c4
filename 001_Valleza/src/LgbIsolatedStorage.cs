/*
 * Persists one object per file name in isolated storage with binary serialization and reads it
 * back. Save and Load open the same store, scoped to user, domain and assembly with Url evidence
 * on both sides, so Load finds a file only when it runs under the same scopes that Save used.
 * Failures inside the serialize and deserialize steps are published through ExceptionManager
 * rather than thrown.
 */
namespace Valleza
{
    using System;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Security;
    using System.Security.Policy;
    using Valleza.ExceptionManagement;

    /// <summary>
    /// IsolatedStorage类的忠实实现，即IsolatedStorage类的实例不再继承自IsolatedStorage
    /// 它的所有实例成员静态化，这在一般情况下也足以满足我们的需求
    /// 参考IsolatedStorage：http://msdn2.microsoft.com/en-us/library/system.io.isolatedstorage.isolatedstorage.aspx
    /// </summary>
    public static class LgbIsolatedStorage
    {
        /// <summary>
        /// 静态方法，将序列化后的配置信息保存到指定路径下的指定文件中
        /// </summary>
        /// <param name="FileName">将配置文件保存到指定路径下的名称</param>
        /// <param name="SerializeObject">要保存到配置文件中的序列化后的引用对象</param>
        public static void Save(string FileName, object SerializeObject)
        {
            IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly, typeof(Url), typeof(Url));
            // Create truncates an existing file, so a shorter object leaves no old bytes behind it.
            IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite, store);
            // The stream is opened before this try, so an error while opening or creating the file
            // reaches the caller instead of being published.
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(isoStream, SerializeObject);
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
            finally
            {
                // The stream and the store are closed on every path, including a failed serialize.
                isoStream.Close();
                store.Close();
            }
        }

        /// <summary>
        /// 静态方法，将指定路径下的指定文件加载已保存的配置信息并进行反序列化
        /// </summary>
        /// <param name="FileName">要加载的配置文件所在路径下的名称</param>
        /// <returns></returns>
        public static object Load(string FileName)
        {
            object UserPreferencesObject = null;
            IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly, typeof(Url), typeof(Url));
            IsolatedStorageFileStream isoStream = null;
            try
            {
                // GetFileNames takes a search pattern; an empty result means nothing was saved
                // under that name, and Load returns null without opening a stream.
                if (store.GetFileNames(FileName).Length > 0)
                {
                    isoStream = new IsolatedStorageFileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, store);
                    BinaryFormatter bf = new BinaryFormatter();
                    // A failed deserialize is published and leaves the result null, so a missing
                    // file and an unreadable one both come back as null.
                    UserPreferencesObject = bf.Deserialize(isoStream);
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.Publish(ex);
            }
            finally
            {
                // isoStream is still null when the file was absent or opening it threw, so only a
                // stream that was actually opened is closed.
                if (isoStream != null)
                {
                    isoStream.Close();
                }
                store.Close();
            }

            return UserPreferencesObject;
        }
    }
}
