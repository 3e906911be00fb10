/*
 * EF6 function stub: inside a LINQ to Entities query, Like is translated to LogDbModel's
 * String_Like, but calling it directly in memory throws.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.LogDb
{
    public static class LogDbLikeExtension
    {

        [DbFunction("LogDbModel", "String_Like")]
        public static bool Like(this string searchingIn, string lookingFor) => throw new Exception("Not implemented");
    }
}
