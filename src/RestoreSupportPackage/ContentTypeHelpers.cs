/*
 * Converts between a ContentTypes bit set and a list of ContentType values, where each ContentType
 * value n stands for bit 1 << n.
 */
using System;
using System.Collections.Generic;

namespace RestoreSupportPackage
{
    class ContentTypeHelpers
    {
        public static List<ContentType> ToList( ContentTypes flags )
        {
            ContentType[] ct_all = (ContentType[]) Enum.GetValues(typeof(ContentType));
            List<ContentType> list = new List<ContentType>( ct_all.Length );
            for( int i = 0; i < ct_all.Length; ++i )
            {
                ContentType ct = ct_all[i];
                // For example, ContentType value 3 gives flag 8, and it is listed only when bit 8
                // is set in flags.
                ContentTypes flag = (ContentTypes) ( 1 << (int) ct );
                if( ( flag & flags ) == flag )
                    list.Add( ct );
            }
            return list;
        }

        /// <summary>
        /// Repeated entries set the same bit once, and an empty list gives None.
        /// </summary>
        public static ContentTypes FromList( List<ContentType> contents )
        {
            ContentTypes flags = ContentTypes.None;
            foreach( ContentType ct in contents )
                flags |= (ContentTypes)( 1 << (int) ct );
            return flags;
        }
    }
}
