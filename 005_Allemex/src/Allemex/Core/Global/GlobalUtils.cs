/*
 * Holds two process-wide singletons. ApplicationContext carries fixed message-token names, product
 * id constants, a login flag and a debug flag. ProcessMutex uses a named system mutex to detect
 * whether another copy of the application is already running, and it rewrites the mutex's access
 * rules when the current user is locked out of it. CheckProcessRunning must run before
 * DisposeMutex, because the flag it sets decides whether the mutex is released.
 */
using Allemex.Core.Logger;
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Allemex.Core.Global
{
    public class ApplicationContext
    {
        public const string SessionExpired = "SessionExpired";

        /// <summary>
        /// The token names are assigned once in the constructor and cannot be reassigned
        /// afterwards.
        /// </summary>
        public readonly string LogoutToken;
        public readonly string PanelMsgToken;
        public readonly string ClosePanelMsgToken;
        public readonly string SwitchCompanyToken;
        public readonly string TradingMessageTopic;
        public readonly string TradingMessageTopicCEDA;
        
        public const string BondFirstPdId = "10010001";
        public const string CcyFirstPdId = "10015001";
        public const string FXFirstPdId = "10011001";
        public const string RateFirstPdId = "10012001";
        public const string CmdtyFirstPdId = "10013001";
        public const string SmbsncdFirstPdId = "10014001";


        public bool IsLoginSucceess;

        private ConcurrentDictionary<string, string> cachedGlobalCmd;



        /// <summary>
        /// Created eagerly on first use of the class; the constructor stays public, so instances
        /// other than Instance can still be made.
        /// </summary>
        private static ApplicationContext instance = new ApplicationContext();
        public static ApplicationContext Instance
        {
            get
            {
                return instance;
            }
        }
        private bool isDebug;
        public bool IsDebug
        {
            get { return isDebug; }
            set { isDebug = value; }
        }

        public ApplicationContext()
        {
            LogoutToken = "LogoutToken";
            PanelMsgToken = "PanelMsgToken";
            ClosePanelMsgToken = "ClosePanelMsgToken";
            SwitchCompanyToken = "SwitchCompanyToken";
            TradingMessageTopic = "TradingMessageTopic";
            TradingMessageTopicCEDA = "TradingMessageTopicCEDA";
            
            cachedGlobalCmd = new ConcurrentDictionary<string, string>();
        }
    }


    public class ProcessMutex
    {
        private static ProcessMutex mutexObj = new ProcessMutex();
		/// <summary>
		/// Name of the system-wide mutex that every copy of the application shares.
		/// </summary>
		private  string name = "_allemex_process_mutex_name_";
		private Mutex mutex;
		
		/// <summary>
		/// Windows API下调用时会出错，需加入互斥器访问控制，下面代码即是加入的访问控制
		/// </summary>
        private ProcessMutex()
        {
        }

        public static ProcessMutex Instance
        {
            get { return mutexObj; }
        }

        private bool isRunning; //define ourprocess is Running falg
        protected bool IsRunning
        {
            get { return isRunning; }
            set { isRunning = value; }
        }

        public bool CheckProcessRunning()
        {
            bool mutexMissing = false;
            bool unauthorized = false;
            bool owned = false;
            string dom = System.Environment.UserDomainName + "\\" + System.Environment.UserName;

            try
            {
                // Opening with the default rights succeeds only when the mutex exists and the
                // current user may open it; the exception type tells the two failures apart.
                mutex = Mutex.OpenExisting(name);
            }
            catch (WaitHandleCannotBeOpenedException wex)
            {
                // The mutex did not exist yet and this process should create it.
                mutexMissing = true;
                LogHelper.Warn(wex);
            }
            catch (UnauthorizedAccessException uex)
            {
                unauthorized = true;
                LogHelper.Warn(uex);
            }

            if (mutexMissing)
            {
                // For a new mutex, deny the current user Modify and Synchronize on later opens but
                // allow reading and changing permissions, so a second copy run by the same user
                // lands in the unauthorized branch and can unlock it there.
                System.Security.AccessControl.MutexSecurity mSec = new System.Security.AccessControl.MutexSecurity();

                System.Security.AccessControl.MutexAccessRule rule = new System.Security.AccessControl.MutexAccessRule(dom,
                                            System.Security.AccessControl.MutexRights.Modify |
                                            System.Security.AccessControl.MutexRights.Synchronize,
                                            System.Security.AccessControl.AccessControlType.Deny);
                mSec.AddAccessRule(rule);

                rule = new System.Security.AccessControl.MutexAccessRule(dom,
                                        System.Security.AccessControl.MutexRights.ReadPermissions |
                                        System.Security.AccessControl.MutexRights.ChangePermissions,
                                        System.Security.AccessControl.AccessControlType.Allow);
                mSec.AddAccessRule(rule);
                // The mutex is created already owned; owned comes back false when another process
                // made it between the failed open and this call, which counts as already running.
                mutex = new Mutex(true, name, out owned, mSec);
                if (!owned)
                {
                    LogHelper.Info("Process mutex already exists, another instance is running.");
                    isRunning = true;
                    return true;
                }
            }
            else if (unauthorized)
            {
                try
                {
                    // When locked out, open with only the permission rights, swap the Deny rule
                    // for an Allow rule on Modify and Synchronize, then reopen with default rights
                    // so WaitOne can be used.
                    mutex = Mutex.OpenExisting(name, System.Security.AccessControl.MutexRights.ReadPermissions | System.Security.AccessControl.MutexRights.ChangePermissions);
                    System.Security.AccessControl.MutexSecurity mSec = mutex.GetAccessControl();
                    System.Security.AccessControl.MutexAccessRule rule = new System.Security.AccessControl.MutexAccessRule(dom,
                                       System.Security.AccessControl.MutexRights.Modify | System.Security.AccessControl.MutexRights.Synchronize,
                                       System.Security.AccessControl.AccessControlType.Deny);
                    mSec.RemoveAccessRule(rule);

                    rule = new System.Security.AccessControl.MutexAccessRule(dom,
                                            System.Security.AccessControl.MutexRights.Modify | System.Security.AccessControl.MutexRights.Synchronize,
                                            System.Security.AccessControl.AccessControlType.Allow);
                    mSec.AddAccessRule(rule);
                    mutex.SetAccessControl(mSec);
                    mutex = Mutex.OpenExisting(name);
                }
                catch (Exception ex)
                {
                    LogHelper.Error("Failed to change the process mutex permissions.", ex);
                    // When the permissions cannot be changed, the method reports that no other
                    // copy is running.
                    return false;
                }
            }


            // A mutex this process did not create owned is waited on for 500 ms. Acquiring it
            // means no other copy holds it, so isRunning becomes false; a timeout means another
            // copy holds it. If WaitOne throws, the error is logged and isRunning keeps its
            // earlier value.
            if (!owned)
            {
                try
                {
                    isRunning = !mutex.WaitOne(500);
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }

            }
            return isRunning;
        }

        /// <summary>
        /// Releases the mutex only when this process acquired it (isRunning false), since releasing
        /// a mutex the thread does not own throws. The handle is then closed and cleared, and any
        /// error goes to ExManager.
        /// </summary>
        public void DisposeMutex()
        {
            if (mutex != null)
            {
                try
                {
                    if (!isRunning) //针对未判断存在处理
                    {
                        mutex.ReleaseMutex();
                    }
                    mutex.Close();
                    mutex = null;
                }
                catch (System.Exception ex)
                {
                    Ex.ExManager.ProcessException(ex);
                }
            }
        }
    }
}
