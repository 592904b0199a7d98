/*
 * Stores one list-view row as string values addressed by column id. colKeyArr maps each id to its
 * slot in colArr, and ids get slots in the order they are first set. LviewColValue simply pairs
 * one id with one value.
 */
using System.Collections.Generic;

namespace MiniIMU.Other
{
    public class LviewData
    {
        private List<string> colArr { get; set; }
        private System.Collections.Concurrent.ConcurrentDictionary<int, int> colKeyArr;
        public LviewData()
        {
            colArr = new List<string>();
            colKeyArr = new System.Collections.Concurrent.ConcurrentDictionary<int, int>();
        }

        

         /// <summary>
        /// 设置一个value
        /// </summary>
        /// <param name="col_id"></param>
        /// <param name="value"></param>
        public void setValue(int col_id, string value)
        {
            int index = 0;
            // A new id takes the next slot at the end of colArr, and setting it again overwrites
            // that slot in place. For example, setting ids 7 then 2 gives them slots 0 and 1.
            if (!colKeyArr.ContainsKey(col_id))
            {
                index = colArr.Count;
                colKeyArr.TryAdd(col_id, index);
                colArr.Add(value);
            }
            else
            {
                index = colKeyArr[col_id];
            }

            colArr[index] = value;
        }

        /// <summary>
        /// 获取一个value
        /// </summary>
        /// <param name="col_id"></param>
        /// <returns></returns>
        public string getValue(int col_id)
        {
            // Unknown column ids return "$" rather than null or empty.
            string value = "$";
            if (colKeyArr.ContainsKey(col_id))
            {
                int index = colKeyArr[col_id];
                value = colArr[index];
            }

            return value;
        }
    }

    public class LviewColValue
    {
        public int col_id { get; set; }
        public string value { get; set; }

        public LviewColValue(int col_id,string value)
        {
            this.col_id = col_id;
            this.value = value;
        }
    }
}
