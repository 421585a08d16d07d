using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EvsaTo
{
    /// <summary>
    /// Base for drawable game objects; every instance starts hidden and disabled until Show is
    /// called.
    /// </summary>
    public abstract class GameObject : DrawableGameComponent
    {
        public Vector2 position;
        /// <summary>
        /// Got to flying
        /// </summary>
        public bool charCanFly
        {
            get;
            set;
        }
        /// <summary>
        /// Character texture name
        /// </summary>
        public string charTextureName
        {
            get;
            set;
        }
        /// <summary>
        /// Character Y position
        /// </summary>
        public int charPositionY
        {
            get;
            set;
        }
        /// <summary>
        /// Character X position
        /// </summary>
        public int charPositionX
        {
            get;
            set;
        }
        /// <summary>
        /// Assist character name, if character is assist character. Not name when this character has tail.
        /// </summary>
        public string assistCharacterName
        {
            get;
            set;
        }
        /// <summary>
        /// if true - human, if false - animal
        /// </summary>
        public bool charactertype
        {
            get;
            set;
        }

        public bool firstplane
        {
            get;
            set;
        }

        public bool menuObject
        {
            get;
            set;
        }

        public float rotation
        {
            get;
            set;
        }



        public GameObject(Game game)
            : base(game)
        {
            firstplane = false;
            menuObject = false;


            // Hidden at construction, so the object neither draws nor updates until Show is
            // called.
            this.Hide();
        }

        /// <summary>
        /// Redeclared abstract so every subclass must supply its own Draw and Update.
        /// </summary>
        public abstract override void Draw(GameTime gameTime);  
        public abstract override void Update(GameTime gameTime);
        /// <summary>
        /// Hide and Show always switch Visible and Enabled together, so an object never draws
        /// without updating or the reverse.
        /// </summary>
        public void Hide()
        {
            this.Visible = false;
            this.Enabled = false;
        }


        public void Show()
        {
            this.Visible = true;
            this.Enabled = true;
        }
    }
}
