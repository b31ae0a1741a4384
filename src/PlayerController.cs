/*
 * Reads input each frame and forwards it to PlayerCharacter: movement axes, a slow speed while
 * Left Shift is held, and shots tagged with how many frames Fire1 has been held.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private PlayerCharacter playerCharacter;
    private int fireFrames;

    private void Start()
    {
        playerCharacter = GetComponent<PlayerCharacter>();
    }

    private void Update()
    {
        CheakInput();
    }

    void FixedUpdate()
    {
    }

    void CheakInput()
    {
        // GetAxisRaw gives -1, 0 or 1 with no smoothing.
        playerCharacter.Move(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));

        if (Input.GetKey(KeyCode.LeftShift))
        {
            playerCharacter.Speed = playerCharacter.slowSpeed;
        }
        // Releasing Shift restores fastSpeed. Slow speed is reapplied every frame the key is down.
        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            playerCharacter.Speed = playerCharacter.fastSpeed;
        }

        // On the press frame GetButton is also true, so Shoot runs twice that frame: first with fireFrames,
        // then with fireFrames + 1.
        if (Input.GetButtonDown("Fire1") && fireFrames < 15)
        {
            playerCharacter.Shoot(fireFrames);
        }

        if (Input.GetButton("Fire1"))
        {
            // fireFrames grows by one for each frame Fire1 is held, so Shoot receives the hold
            // length in frames.
            fireFrames++;
            playerCharacter.Shoot(fireFrames);
        }
        if (Input.GetButtonUp("Fire1"))
        {
            // After release, Shoot is called once more with 0.
            fireFrames = 0;
            playerCharacter.Shoot(fireFrames);
        }
    }
}
