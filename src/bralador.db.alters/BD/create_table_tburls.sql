CREATE TABLE `tburls_tmp`(
  `Clave` varchar(100) DEFAULT NULL,
  UNIQUE KEY `Clave` (`Clave`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci