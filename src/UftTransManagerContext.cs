/*
 * Holds process-wide static access points: a lazily built CommandManager tied to the framework's
 * ApiHandler, and a helper that runs an IValueConverter on a single value. The CommandManager
 * getter reads the ApiHandler getter on first use, so the manager keeps whatever
 * HsufContext.ApiHandler held at that moment.
 */
using System;
using WelneDor.TransManager.Sdk.Command;
using HSUF.Wpf.Core.Sdk;
using System.Collections.Generic;
using System.Windows.Data;

namespace WelneDor.TransManager
{
   public class UftTransManagerContext
   {

       private static CommandManager cmdMgr;
       public static CommandManager CmdManger
       {
           get
           {
               // Built on the first read and reused on every later read.
               if (cmdMgr == null)
               {
                   cmdMgr = new CommandManager(ApiHandler);
               }

               return cmdMgr;
           }
       }

        /// <summary>
       /// 网络通信处理类
        /// </summary>
        private static ApiHandler apiHandler;
        private static ApiHandler ApiHandler
        {
            get
            {
                // Cached after the first non-null read; while the framework value is null, every
                // access reads it again.
                if (apiHandler == null)
                    apiHandler = HSUF.Framework.HsufContext.ApiHandler;
                return apiHandler;
            }
        }

        static List<object> ConvList;

        /// <summary>
        /// Uses the first item in ConvList that is a T, otherwise creates a new T for this one
        /// call. Convert receives null for target type, parameter and culture, so T has to cope
        /// with all three being null.
        /// </summary>
        public static object Convert<T>(object obj) where T : IValueConverter, new()
        {
            T valueConverter = default(T);
            if (ConvList == null)
            {
                ConvList = new List<object>();
            }
            foreach (var item in ConvList)
            {
                if (item is T)
                {
                    valueConverter = (T)item;
                    return valueConverter.Convert(obj, null, null, null);
                }
            }
            valueConverter = new T();
            return valueConverter.Convert(obj, null, null, null);
        }
   }
}
