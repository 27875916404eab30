/*
 * Holds map constants and a few static flags and values shared across the game; the private
 * constructor stops instances. MapManager uses the block size for hit tests, and ViewController
 * switches showGrid on and off.
 */
using SLua;
using UnityEngine;

namespace globalDefine
{
    //游戏中常量存放
    public class global
    {
        public const float MAP_BLOCK_SCALE = 10.0f;                         //握一个单元的单位长度

        /// <summary>
        /// Set true by ViewController when its controller collides, and false when a touch ends.
        /// </summary>
        public static bool showGrid { get; set; }

        private global()
        {
        }

        //默认数值
        //单位unity定点
        public const float BLOCK_WIDTH = 10.0f;
        /// <summary>
        /// MapManager tests footprints with half of this and BLOCK_WIDTH, giving 5 units each side
        /// of a block's centre.
        /// </summary>
        public const float BLOCK_HEIGHT = 10.0f;
        public const float HALF_BLOCK_WIDTH = 5.0f;
        public const float HALF_BLOCK_HEIGHT = 5.0f;
        public const float MAP_BLOCK_WIDTH = 1.0f;
        public const float MAP_BLOCK_HEIGHT = 1.0f;
        public const int MAP_BLOCK = 1024;     //1024为实际树木块数，这里需要98+4.
        public const int TERRAIN_BLOCK_LINE = 102;
        public const int PER_LINE = 5;
        public const int PER_ROW = 5;
        /// <summary>
        /// 5 x 5 = 25, the same square MapManager builds around a coordinate.
        /// </summary>
        public const int TOTAL_COUNT = PER_LINE * PER_ROW;

        /// <summary>
        /// Diagonal unit offsets; these are static fields rather than constants, so they can be
        /// reassigned.
        /// </summary>
        public static Vector2 VECTOR2_LEFT_UP = Vector2.left + Vector2.up;
        public static Vector2 VECTOR2_LEFT_DOWN = Vector2.left + Vector2.down;
        public static Vector2 VECTOR2_RIGHT_UP = Vector2.right + Vector2.up;
        public static Vector2 VECTOR2_RIGHT_DOWN = Vector2.right + Vector2.down;

        public const float poolY = 100.0f;
        public const int BLOCK_COUNT_LANDSCAPE = 1000;
        public const int BLOCK_COUNT_PORTRAIT = 1000;

        //Terrain 配置
        public const int MAP_TERRAIN_X_LENGTH = 40;
        public const int MAP_TERRAIN_Y_LENGTH = 40;

        public const int MAP_TERRAIN_BLOCK_WIDTH = 30;
        public const int MAP_TERRAIN_BLOCK_HEIGHT = 30;

        public const int MAP_TERRAIN_BLOCK_NUMBER_X = 40;
        public const int MAP_TERRAIN_BLOCK_NUMBER_Y = 40;

        public const int MAP_TERRAIN_BLOCK_X = 1000;
        public const int MAP_TERRAIN_BLOCK_Y = 1000;

        //客户端游戏场景限制
        public const int MAP_TERRAIN_MAX_X = 30000;
        public const int MAP_TERRAIN_MAX_Y = 30000;

        public static string userName = string.Empty;

        public static bool pqLogined = false;
    }
}
