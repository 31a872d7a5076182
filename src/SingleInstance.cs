//////////////////////////////////////////////////////////////
//          SingleInstance 单件类                           //
//方法：GetInstance()  静态方法，获取SingleInstance的对象实例//
//方法：DisPose()      释放对象                             //
///////////////////////////////////////////////////////////

using System;
public class SingleInstance<T> where T : class, new()
{
    private static Object m_obj = new Object();
    private static T m_instance = null;

    /// <summary>
    /// On the first call, creates T with its parameterless constructor; later calls return the same
    /// object until DisPose clears it.
    /// </summary>
    public static T GetInstance()
    {
        if (m_instance == null)
        {
            lock (m_obj)
            {
                m_instance = new T();
            }
        }
        return m_instance;
    }

    /// <summary>
    /// An instance method that clears the shared static reference, so the next GetInstance builds a
    /// new T.
    /// </summary>
    public void DisPose()
    {
        m_instance = null;
    }
}
