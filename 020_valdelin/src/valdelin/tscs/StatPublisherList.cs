/*
 * An ArrayList of publishers whose Get casts to IStatPublisher and throws a ServerException,
 * carrying the index as text, when the index is at or past Count.
 */
using System;
using System.Collections;
using valdelin.ct;

namespace valdelin.tscs
{

    public class StatPublisherList : ArrayList
    {
        public IStatPublisher Get(int i_index)
        {
            if (i_index >= this.Count)
            {
                throw new ServerException("Valdelin.TestServer.StatManager.StatRegistrationError", 
                                          "Invalid StatPublisher Index", i_index.ToString()); 
            }
            return (IStatPublisher)this[i_index];
        }

    }
}
