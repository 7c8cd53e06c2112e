/*
 * Keeps a reusable supply of Command lists: the constructor preloads a MemoryQueue with empty
 * lists, callers take one with getCmdList and give it back with returnCmdList so it can be handed
 * out again.
 */
using System.Collections.Generic;
using PackLibrary.Data;
using PackLibrary.Protocols;

namespace PackLibrary
{
    public class CommanddPool
    {
        private MemoryQueue<List<Command>> _cmdListPool;

        public int TotalCmdPool
        {
            get { return _totalCmdPool; }
            set { _totalCmdPool = value; }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the constructor creates 11 lists;
        /// setting TotalCmdPool afterwards creates none.
        /// </summary>
        private int _totalCmdPool = 11;

        public CommanddPool()
        {
            _cmdListPool = new MemoryQueue<List<Command>>();
            initCmdPool(_totalCmdPool);
        }

        public void initCmdPool(int numCmdPool)
        {
            for (int i = 0; i < numCmdPool; ++i)
            {
                List<Command> cmdList = new List<Command>();
                _cmdListPool.AddObject(cmdList);
            }
        }

        public List<Command> getCmdList()
        {
            List<Command> cmdList=null;
            cmdList = _cmdListPool.GetObject();
            return cmdList;
        }

        public void returnCmdList(List<Command> cmdList)
        {
            // The list is queued as passed, with any Commands still in it.
            _cmdListPool.AddObject(cmdList);   
        }
    }
}
